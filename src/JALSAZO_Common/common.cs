/*
 * Collects shared static helpers for a Windows Forms program: leading-digit parsing and clamping,
 * checks and messages for characters Windows forbids in file names, file-size text, a
 * single-asterisk wildcard match, text-encoding detection, a rotating log writer, and file
 * operations that count, replace, run, delete and rename paths. Encoding display names and
 * Encoding objects live in two lists that share indexes. Logging shares static state: log_start
 * opens log_writer, log_output writes under a mutex and rotates the file, log_end closes it, and
 * size_and_time_get logs its failures through it. Most failures show a MessageBox and return false
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;
using System.ComponentModel;
using Microsoft.VisualBasic.FileIO;

using static JALSAZO_Common.common_form;

namespace JALSAZO_Common
{
	public partial class common
	{
        //====================================================
        // 一般的な数字で表現できる文字配列
        //====================================================
        public static char[] numerical_str = new char[10] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

        //====================================================
        // 指定日以降のファイルに対する処理
        //====================================================
        public enum unit_time
        {
            /// <summary>
            /// The values 0 to 2 line up with the three entries of unit_time_str, so an int cast of
            /// a member picks its unit name.
            /// </summary>
            sec,        // 0:秒カウント
            min,        // 1:分カウント
            hour        // 2:時カウント
        }

        // 単位名文字列
        public static string[] unit_time_str = new string[3] { "秒間", "分間", "時間" };

        //====================================================
        // Window使用不可文字
        //====================================================
        public enum file_name_unsupported_bit
        {
            /// <summary>
            /// Bit n (value 1 &lt;&lt; n) stands for win_ng_chr[n]. file_name_unsupported_check and
            /// file_name_unsupported_str_make shift one mask left once per array element, so the
            /// bit order here and the character order in win_ng_chr must stay the same.
            /// </summary>
            bit_non = 0,

            bit_slash = 0x0001,         // /
            bit_colon = 0x0002,         // :
            bit_asterisk = 0x0004,      // *

            bit_double_quotation = 0x0008,  // "
            bit_question = 0x0010,      // ?
            bit_less = 0x0020,          // <

            bit_greater = 0x0040,       // > 
            bit_vertical_bar = 0x0080,  // |
            /// <summary>
            /// 0xff sets all eight bits. Passed as with_out_bit it skips every character, so
            /// file_name_unsupported_check returns true as long as the caller's err_bit starts at
            /// 0.
            /// </summary>
            bit_all = 0x00ff,
        }

        /// <summary>
        /// Eight entries, where index i pairs with bit 1 &lt;&lt; i of file_name_unsupported_bit.
        /// Adding or reordering characters shifts every bit meaning.
        /// </summary>
        public static char[] win_ng_chr = 
            new char[8] { '/', ':', '*', '"', '?', '<', '>', '|' };

        //====================================================
        // メッセージ表示種類
        //====================================================
        public enum msg_disp_kind
        {
            /// <summary>
            /// Callers pass these as an int disp_kind and the code compares them with &lt; and
            /// &gt;=, so the numeric order is the level. For example, delete_proc asks Yes/No
            /// questions about the whole list only at all_nomal (3) or above, and asks before each
            /// directory at dir_del (2) or above.
            /// </summary>
            non,            // 0：メッセージ表示無し
            err_only,       // 1：エラーのみ表示
            dir_del,        // 2：実在しないものの削除はエラー表示
            all_nomal,      // 3：アクセスエラーのみエラー表示
            all_ather,      // 4：全てエラー表示
        }

        //-------------------------------------------
        // 拡張子を使用するものは下記のようにすること（temp_extensioなどを使用しないこと）
        //-------------------------------------------
        public const string temp_extension = ".tmp";
        /// <summary>
        /// Appended to the whole file name, not put before the extension, so file_rename backs up
        /// a.txt as a.txt_old.
        /// </summary>
        public const string backup_extension = "_old";
        /// <summary>
        /// Used as the search pattern for Directory.GetFileSystemEntries and, through its first
        /// character, as the only wildcard file_wild_match knows.
        /// </summary>
        public const string wild_card = "*";


        //--------------------------------------------------------
        // 数値チェック
        //--------------------------------------------------------
        public static int int_str_judge(String str)
        {
            // The parsed value is thrown away and only the count of leading digits is returned, so
            // "12ab" gives 2 and "ab12" gives 0.
            long renban = 0;

            return int_str_judge(str, ref renban);
        }

        //--------------------------------------------------------
        // 
        // 数値チェック（文字列の数値で始まる部分を抜き出す）
        //
        // ① str       :（入力）対象文字列 
        // ② renban    :（出力）取得できた数字
        // ③ 戻り値    :（出力）取得できた数字の桁数
        // 
        //--------------------------------------------------------
        public static int int_str_judge(String str, ref long renban)
        {
            int i = 0;

            // Reset first, so a call that finds no leading digits reports 0 even if the caller
            // passed another value in.
            renban = 0;

            // Counts consecutive ASCII digits from index 0 and stops at the first other character,
            // so a sign, space or decimal point ends the run. An empty string gives 0.
            for (int j = 0; j < str.Length; j++)
            {
                // IndexOfAny on a one-character substring returns 0 only when that character is
                // one of numerical_str.
                if (0 == str.Substring(j, 1).IndexOfAny(common.numerical_str))   // 数値のみでの判断（小数含まず）
                {
                    i++;
                }
                else
                {
                    break;
                }
            }
           
            if (i > 0)
            {
                // More than 19 digits overflow long.Parse. Then 0 is returned with renban 0, as
                // for text without digits.
                try
                {
                    // Only the counted prefix is parsed. For example, "00123x" gives i = 5 and
                    // renban = 123, so the digit count includes leading zeros that the value does
                    // not show.
                    renban = long.Parse(str.Substring(0, i));
                }
                catch
                {
                    i = 0;
                }
            }
            return i;
        }


        //--------------------------------------------------------
        // 
        // count安全化処理
        //
        //--------------------------------------------------------
        public static int count_safe(long count)
        {
            int int_count;

            // Only the upper end is clamped. For example, 3000000000 becomes 2147483647, while
            // values inside the int range pass through unchanged.
            if (int.MaxValue < count)
            {
                int_count = int.MaxValue;
            }
            else
            {
                int_count = (int)count;
            }
            return int_count;
        }


        //--------------------------------------------------------
        // 
        // 文字列から数字のみを正規表現にて取り出す
        //
        //--------------------------------------------------------
        public static string decimal_pickup(string src)
        {
            // Removes every character outside 0-9, so digits from separate runs are joined:
            // "a1-b23" becomes "123". Text without digits gives an empty string.
            Regex pat = new Regex("[^0-9]");
            return pat.Replace(src, "");   // 数字以外を除去
        }

        //===================================================
        //
        // 初期値設定について
        //
        //   空にすると初期値が表示され、指定した項目の値を変えると
        //   その項目の初期値に変更される機能 
        //
        // ①テキストボックスコンロトールと初期値を指定。
        // ②テキストボックスが空なら初期値を設定し、
        //   数値でなければ初期値に戻す。
        //
        //===================================================
        public static int init_textBox_value(
                                            System.Windows.Forms.TextBox t_box,
                                            int init_value)
        {
            // Returns the number now shown in the box. It is init_value when the box was empty or
            // held text int.Parse rejects, and the box is rewritten to it in both cases; otherwise
            // the parsed value is returned and the box is left alone. For example, "abc" with
            // init_value 10 becomes "10" and returns 10, while "25" returns 25.
            int old_value = init_value;

            if (t_box.Text == string.Empty)
            {
                t_box.Text = init_value.ToString();
            }
            else
            {
                try
                {
                    // int.Parse accepts a sign and surrounding white space, so " -5" stays and
                    // returns -5. Decimals, thousands separators and values outside the int range
                    // go to the catch and restore init_value.
                    old_value = int.Parse(t_box.Text);
                }
                catch
                {
                    t_box.Text = init_value.ToString();
                }
            }
            return old_value;
        }

        //==================================================================
        //
        // ファイル名に使用不可文字が含まれているかどうかのチェック
        //
        // 入力）
        //      str          ：ファイルまたはディレクトリ名
        //      with_out_bit ：不チェック文字のon/offビット情報
        //      （注意：使用不可文字が増減した場合、初期化対象の
        //              変更可能性あり…enumのコメント文）
        //      err_bit      ：（出力）エラーr文字のon/offビット情報 
        //      戻り値      ：文字が含まれているかどうか
        //
        //==================================================================
        public static bool file_name_unsupported_check(string str,
                                                       int with_out_bit,
                                                       ref int err_bit)
        {
            // work_bit starts at bit 0 and is shifted once per element of win_ng_chr whether or
            // not the character is skipped, so it always matches index i.
            int work_bit = 0x0001;

            // A character whose bit is set in with_out_bit is not searched for. Every other
            // character that occurs anywhere in str adds its bit to err_bit.
            for (int i = 0; i < common.win_ng_chr.Length; i++)
            {
                // 使用不可ビットは除去する。
                if (work_bit == (with_out_bit & work_bit))
                {
                    work_bit <<= 1;
                }
                else
                {
                    int check_ng_idx = str.IndexOf(common.win_ng_chr[i]);
                    if (-1 != check_ng_idx)
                    {
                        // err_bit is only ORed here and never cleared, so bits already in the
                        // caller's variable stay and affect the return value. For example, "a:b?c"
                        // with with_out_bit 0 and err_bit 0 ends with 0x02 | 0x10 = 0x12.
                        err_bit = err_bit | work_bit;
                    }
                    work_bit <<= 1;
                }
            }

            // A true result means no checked character was found. Any set bit, including one the
            // caller passed in, gives false.
            if (0 < err_bit)
            {
                return false;
            }
            return true;
        }

        //==================================================================
        //
        // ファイル名に使用不可文字を含んでいる場合のメッセージ取得
        //
        //　使用不可文字一覧、使用不可文字リスト、使用不可文字文字列
        //==================================================================
        public static string file_name_unsupported_str_make(string header_str,
                                                            int out_bit,
                                                            int err_bit)
        {
            // Builds two lists in one pass over win_ng_chr, using the same bit pairing as
            // file_name_unsupported_check. The first list has every character not masked by
            // out_bit. The second list, which is shown only if non-empty, has those characters
            // whose bit is also in err_bit. For example, out_bit 0x01 with err_bit 0x02 lists
            // seven characters starting with ':' and then ':' alone as found. An error bit that
            // out_bit masks is never shown, because masked characters are skipped before the error
            // test.
            string message = header_str + 
                               "Windowsでファイル名に使用できない文字列が含まれています。\n"
                                + "\t未サポートの文字：{ ";

            string err_message = string.Empty;
            // These flags mark the first item of each list, so a separator goes only between items
            // and never before the first one.
            bool message_flg = true;
            bool err_message_flg = true;

            int work_bit = 0x0001;

            foreach (char cha in common.win_ng_chr)
            {
                // フィルタ文字は飛ばす
                if (work_bit == (out_bit & work_bit))
                {
                    work_bit <<= 1;
                    continue;
                }

                if (!message_flg) message += ", ";
                message += "'" + cha + "'";
                message_flg = false;

                // エラー文字を表示する。
                if (work_bit == (err_bit & work_bit))
                {
                    if (err_message_flg) err_message += "\n\t含まれる文字：{ ";
                    else                 err_message += ", ";

                    err_message += "'" + cha + "'";
                    err_message_flg = false;
                }
                work_bit <<= 1;
            }
            message += " }";

            if (err_message != string.Empty)
            {
                message += err_message + " }";
            }
            return message;
        }


        //==================================================================
        //
        // ファイルサイズ文字列取得
        //
        // 引数）   filesize（文字列のサイズ情報（MAXで…5桁で1万Mほどの情報）
        // 戻り値） 引数filesizeを前回と同様の取得表記
		//==================================================================
        public static string filesize_str(String size)
        {
            // Empty text, or text long.Parse rejects such as "12KB" or null, returns an empty
            // string instead of throwing.
            if (size == string.Empty) return string.Empty;

            try
            {
              return filesize_str(long.Parse(size));
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Picks a unit with 1024-based divisors, but each unit is used only above ten of the next
        /// smaller unit, or above 1 GiB for GB. All comparisons are strict.
        /// </summary>
        public static string filesize_str(long size)
        {
            string size_Str = string.Empty;
            int int_size;
            float float_size;
 
            // For example, 10240 stays as "10240  B", and 20000 gives "19 KB" because integer
            // division truncates 19.53. 1610612736 gives "1.50 GB", where "f2" uses the current
            // culture's decimal separator.
            if (1073741824 < size)
            {
                float_size = (float)size / 1073741824;
                size_Str = float_size.ToString("f2") + " GB";
            }
            else if (10485760 < size)
            {
                // Values that reach this branch are at most 1 GiB, so the quotient fits in an int.
                int_size = (int)(size / 1048576);
                size_Str = int_size.ToString() + " MB";
            }
            else if (10240 < size)
            {
                int_size = (int)(size / 1024);
                size_Str = int_size.ToString() + " KB";
            }
            else
            {
                size_Str = size.ToString() + "  B";
            }
            return size_Str;
        }

        //================================================================
        // 指定ファイルを指定ワイルドカードファイル名と比較する
        //
        // 現在、*のみでのチェックを行っている。
        //================================================================
        public static bool file_wild_match(string file_name, string wild_file_name)
        {
			int index = 0;
			// The index is assigned inside the condition. The length test needs file_name to be at
			// least as long as the pattern without its '*', so "ab*ba" cannot match "aba" through
			// an overlapping prefix and suffix. A pattern with '*' that fails this test falls to
			// the exact comparison below.
			if(-1 != (index = wild_file_name.IndexOf(common.wild_card[0]))
			&& file_name.Length >= wild_file_name.Length - 1)
			{
				// The pattern is split at the first '*' only, so any later '*' stays a literal
				// character inside suff.
				string pref = wild_file_name.Substring(0, index);
				string suff = wild_file_name.Substring(index + 1);
				// IndexOf must return 0, which means file_name starts with pref. A match later in
				// the name fails.
				if(pref != string.Empty && 0 != file_name.IndexOf(pref))
				{
					return false;
				}
				else if(suff == string.Empty || file_name.Length - suff.Length == file_name.LastIndexOf(suff))
				{
					// The suffix must end file_name. For example, "report_*.txt" against
					// "report_01.txt" finds pref at 0 and ".txt" at 9, which is 13 - 4, so it
					// returns true. An empty suffix accepts any name that has the prefix.
					return true;
				}
			}
			else if(file_name.Equals(wild_file_name))
			{
				// Without a '*' only an exact, case-sensitive match counts.
				return true;
			}

            // Also reached when the prefix matches but the suffix does not end the name.
            return false;
        }
	}

	public partial class common_encode
	{
        //====================================================
        // ファイルのエンコードリスト
        //====================================================
        public static List<string> encode_str_list =
                new List<string>() { "default(Shift-JIS)",          // 0
                                "ASCII",                            // 1
                                "BigEndianUnicode(UTF-16)",         // 2
                                "Unicode(UTF-16)",                  // 3
                                "UTF-32",                           // 4
                                "UTF-7",                            // 5
                                "UTF-8",                            // 6
                                "EUC",                              // 7
                                "自動判別"                          // 8
                };
        /// <summary>
        /// Parallel to encode_str_list: one index gives both the display name and the Encoding, so
        /// both lists must keep the same length and order. The last entry, the auto-detect choice,
        /// is null, and get_encode returns that null when the name matches it.
        /// </summary>
        public static List<System.Text.Encoding> encode_code_list =
                new List<System.Text.Encoding>() {
                                System.Text.Encoding.Default,                // 0
                                System.Text.Encoding.ASCII,                  // 1
                                System.Text.Encoding.BigEndianUnicode,       // 2
                                System.Text.Encoding.Unicode,                // 3
                                System.Text.Encoding.UTF32,                  // 4
                                System.Text.Encoding.UTF7,                   // 5
                                System.Text.Encoding.UTF8,                   // 6
                                System.Text.Encoding.GetEncoding("EUC-JP"),  // 7
                                null                                         // 8
                };

        //==================================================================
        //
        // ファイルの文字エンコードを取得
        //
        //==================================================================
        public static Encoding get_file_encode(string path)
        {
            // Reads the whole file into memory, tries a byte order mark first, and only then
            // guesses from byte statistics. The result is null when neither decides, for example
            // for bytes judged binary or tied scores. File.ReadAllBytes exceptions are not caught
            // here.
            byte[] bytes = File.ReadAllBytes(path);

            Encoding encode = DetectEncodingFromBOM(bytes);

            if (null == encode)
            {
                encode = GetEncode(bytes);
            }

            return encode;
        }

        /// <summary>
        /// BOM bytes are checked longest-ambiguous first. FF FE 00 00 is UTF-32LE and must be
        /// tested before plain FF FE, or it would be taken as UTF-16LE. The returned encodings equal
        /// the entries of encode_code_list, except UTF-32BE, which has none.
        /// </summary>
        internal static Encoding DetectEncodingFromBOM(byte[] bytes)
        {
            // 先頭のバイトからBOMを判定
            if (bytes.Length < 2)
            {
                // Fewer than two bytes cannot hold any BOM checked here, so empty and one-byte
                // files go on to GetEncode.
                return null;
            }

            // FE FF ならば UTF-16BE
            if (bytes[0] == 0xfe && bytes[1] == 0xff)
            {
                // The constructor's second argument makes this encoding write a BOM as well when
                // used for output.
                return new UnicodeEncoding(true, true);
            }

            // FF FE ならば UTF-16LE（00 00 が続けば UTF-32LE）
            if (bytes[0] == 0xff && bytes[1] == 0xfe)
            {
                // For example, FF FE 00 00 returns UTF-32 little endian, while FF FE 41 00 returns
                // UTF-16 little endian.
                if (4 <= bytes.Length && bytes[2] == 0x00 && bytes[3] == 0x00)
                {
                    return new UTF32Encoding(false, true);
                }
                return new UnicodeEncoding(false, true);
            }

            // Each further length gate makes sure the bytes about to be read exist, and a short
            // file with no matching pattern returns null.
            if (bytes.Length < 3)
            {
                return null;
            }

            // EF BB BF ならば UTF-8
            if (bytes[0] == 0xef && bytes[1] == 0xbb && bytes[2] == 0xbf)
            {
                // The argument true makes the encoding emit the three-byte BOM when writing.
                return new UTF8Encoding(true);
            }

            if (bytes.Length < 4)
            {
                return null;
            }

            // 00 00 FE FF ならば UTF-32BE
            if (bytes[0] == 0x00 && bytes[1] == 0x00 && bytes[2] == 0xfe && bytes[3] == 0xff)
            {
                return new UTF32Encoding(true, true);
            }

            return null;
        }

		/// <summary>
		/// Guesses the encoding of BOM-less bytes in stages and returns at the first stage that
		/// decides. The stages are control bytes (binary or UTF-16), plain 7-bit ASCII, ISO-2022-JP
		/// escape sequences (code page 50220), and then scores for Shift_JIS (932), EUC-JP (51932)
		/// and UTF-8. A score wins only if it is strictly greater than the other two.
		/// </summary>
		private static Encoding GetEncode(byte[] bytes)
		{
            int length = bytes.Length;
			byte b1, b2, b3, b4;

			// バイナリファイルチェック
			bool is_BinFile = false;

			// Any byte at or below 0x06, or 0x7F or 0xFF, marks the data as binary, and the scan
			// goes on after that. A 0x00 followed by a byte at or below 0x7F returns UTF-16 little
			// endian at once, as in 41 00 42 00, even after other binary bytes were seen.
			for(int i = 0; i < length; i++)
			{
				b1 = bytes[i];
				if(b1 <= 0x06
				|| b1 == 0x7F
				|| b1 == 0xFF)
				{
					// 'binary'
					is_BinFile = true;
					if(b1 == 0x00
					&& i < length - 1
					&& bytes[i + 1] <= 0x7F)
					{
						// smells like raw unicode
						return System.Text.Encoding.Unicode;
					}
				}
			}
			// Binary data with no such zero pair gives null, so get_file_encode also returns null.
			if(is_BinFile)
			{
				return null;
			}

			// ASCIIチェック
			bool is_Ascii = true;
			// An empty array has no bytes to reject, so it reaches this point and comes back as
			// ASCII.
			for(int i = 0; i < length; i++)
			{
				b1 = bytes[i];
				// ESC (0x1B) is rejected because ISO-2022-JP text is 7-bit and would otherwise be
				// taken as ASCII before the escape check below.
				if(b1 == 0x1B || 0x80 <= b1)
				{
					is_Ascii = false;
					break;
				}
			}
			if(is_Ascii)
			{
				return System.Text.Encoding.ASCII;
			}

			// JISチェック
			for(int i = 0; i < length - 2; i++)
			{
				// An ESC followed by $ @, $ B, ( J, ( B, ( I, $ ( D, or & @ ESC $ B returns code
				// page 50220. The i < length - 3 and i < length - 5 guards keep the longer lookups
				// inside the array.
				b1 = bytes[i];
				b2 = bytes[i + 1];
				b3 = bytes[i + 2];

				// JISチェック
				if(b1 == 0x1b)
				{
					if(b2 == 0x24 && (b3 == 0x40 || b3 == 0x42))
					{
						return System.Text.Encoding.GetEncoding(50220);
					}
					if(b2 == 0x28 && (b3 == 0x4A || b3 == 0x42))
					{
						return System.Text.Encoding.GetEncoding(50220);
					}
					if(b2 == 0x28 && b3 == 0x49)
					{
						return System.Text.Encoding.GetEncoding(50220);
					}
					if(i < length - 3)
					{
						b4 = bytes[i + 3];
						if(b2 == 0x24 && b3 == 0x28 && b4 == 0x44)
						{
							return System.Text.Encoding.GetEncoding(50220);
						}
						if(i < length - 5
						&& b2 == 0x26 && b3 == 0x40
						&& b4 == 0x1B && bytes[i + 4] == 0x24 && bytes[i + 5] == 0x42)
						{
							return System.Text.Encoding.GetEncoding(50220);
						}
					}
				}
			}

			// The three scores count bytes that fall in well-formed lead and trail ranges. Each
			// loop jumps past a matched pair or triple, so its bytes are not counted again.
			int sjis = 0;
			int euc = 0;
			int utf8 = 0;

			// SJISチェック
			for(int i = 0; i < length - 1; i++)
			{
				b1 = bytes[i];
				b2 = bytes[i + 1];
				// Shift_JIS double-byte pairs have a lead byte in 81-9F or E0-FC and a trail byte
				// in 40-7E or 80-FC.
				if(((0x81 <= b1 && b1 <= 0x9F) || (0xE0 <= b1 && b1 <= 0xFC)) &&
				   ((0x40 <= b2 && b2 <= 0x7E) || (0x80 <= b2 && b2 <= 0xFC)))
				{
					sjis += 2;
					i++;
				}
			}
			// EUCチェック
			for(int i = 0; i < length - 1; i++)
			{
				b1 = bytes[i];
				b2 = bytes[i + 1];
				// EUC-JP scores two-byte pairs of A1-FE, 8E plus A1-DF, and (below) 8F plus two
				// A1-FE bytes as a triple.
				if(((0xA1 <= b1 && b1 <= 0xFE) && (0xA1 <= b2 && b2 <= 0xFE)) ||
					(b1 == 0x8E && (0xA1 <= b2 && b2 <= 0xDF)))
				{
					euc += 2;
					i++;
				}
				else if(i < length - 2)
				{
					b3 = bytes[i + 2];
					if(b1 == 0x8F && (0xA1 <= b2 && b2 <= 0xFE) && (0xA1 <= b3 && b3 <= 0xFE))
					{
						euc += 3;
						i += 2;
					}
				}
			}
			// UTF8チェック
			for(int i = 0; i < length - 1; i++)
			{
				b1 = bytes[i];
				b2 = bytes[i + 1];
				// Only two-byte (C0-DF lead) and three-byte (E0-EF lead) UTF-8 sequences score,
				// and four-byte sequences add nothing.
				if((0xC0 <= b1 && b1 <= 0xDF) && (0x80 <= b2 && b2 <= 0xBF))
				{
					utf8 += 2;
					i++;
				}
				else if(i < length - 2)
				{
					b3 = bytes[i + 2];
					if((0xE0 <= b1 && b1 <= 0xEF) && (0x80 <= b2 && b2 <= 0xBF) && (0x80 <= b3 && b3 <= 0xBF))
					{
						utf8 += 3;
						i += 2;
					}
				}
			}
			// For example, the bytes E3 81 82 score sjis 2 (E3 81 as a pair), euc 0 and utf8 3, so
			// UTF-8 is returned. Ties for the top score, or all zeros, fall through to null; sjis
			// 4 with euc 4 and utf8 0 gives null.
			if(euc > sjis && euc > utf8)
			{
				return System.Text.Encoding.GetEncoding(51932);
			}
			else if(sjis > euc && sjis > utf8)
			{
				return System.Text.Encoding.GetEncoding(932);
			}
			else if(utf8 > euc && utf8 > sjis)
			{
				return System.Text.Encoding.UTF8;
			}
			return null;
		}

        //==================================================================
        //
        // ファイルの文字エンコード取得に関する英数字列を取得
        //
        //==================================================================
        public static int get_encode_index(string str)
        {
            // List.IndexOf compares names with exact, case-sensitive string equality. An unknown
            // name falls back to index 0, so the caller cannot tell it apart from choosing the
            // first entry.
            int encode_index = encode_str_list.IndexOf(str);
            if (encode_index < 0) encode_index = 0;

            return encode_index;
        }

        //==================================================================
        //
        // ファイルの文字エンコードインデックス取得
        //
        //==================================================================
        public static int get_encode_index(System.Text.Encoding encode)
        {
            // List.IndexOf compares with Encoding.Equals. UTF-32BE, which DetectEncodingFromBOM can
            // return, has no entry and falls back to 0.
            int encode_index = encode_code_list.IndexOf(encode);
            if (encode_index < 0) encode_index = 0;

            return encode_index;
        }


        //==================================================================
        //
        // ファイルの文字エンコード取得
        //
        //==================================================================
        public static System.Text.Encoding get_encode(string str, int index)
        {
            // index is where the encoding name starts inside str, and the text from there to the
            // end must equal an entry exactly. For example, "enc=UTF-8" with index 4 gives
            // Encoding.UTF8. An unmatched name shows a dialog and returns Encoding.Default. An
            // index past the end of str makes Substring throw, and that is not caught.
            System.Text.Encoding encode_kind = System.Text.Encoding.Default;
            int encode_index = 0;

            if (0 <= (encode_index = encode_str_list.IndexOf(str.Substring(index))))
            {
                encode_kind = encode_code_list[encode_index];
            }
            else
            {
                MessageBox.Show("エンコードの取得に失敗しました。（" + str + "）" +
					"\nデフォルトで処理を行います。", "エンコード取得エラー", MessageBoxButtons.OK);
            }
            return encode_kind;
        }

        //==================================================================
        //
        // ファイルの文字エンコード取得
        //
        //==================================================================
        public static System.Text.Encoding get_encode(string str)
        {
            // Treats the whole string as the name.
            return get_encode(str, 0);
        }

        //==================================================================
        //
        // ファイルの文字エンコード文字列を取得
        //
        //==================================================================
        static public string encode_str(Encoding encode)
        {
            // Does the reverse of get_encode: it finds the Encoding in encode_code_list (using
            // Equals) and returns the name at the same index. An unmatched encoding shows a dialog
            // and returns the first name. A null argument matches the null entry and returns the
            // auto-detect name without reaching encode.ToString().
            string encode_kind = encode_str_list[0];   // デフォルトはDefaultを優先
            int encode_index = 0;

            if (0 <= (encode_index = encode_code_list.IndexOf(encode)))
            {
                encode_kind = encode_str_list[encode_index];
            }
            else
            {
                MessageBox.Show("エンコードの取得に失敗しました。（" + encode.ToString() + "）" +
					"\nデフォルトで処理を行います。", "エンコード取得エラー", MessageBoxButtons.OK);
            }
            return encode_kind;
        }
	}

	public partial class common_log
	{
        //=========================================
        // ログ設定（初期値）
        //=========================================

        public static System.IO.StreamWriter log_writer = null;

        /// <summary>
        /// Counts lines written since the last rotation. It is reset only in log_output's rotation
        /// branch, not by log_start. With log_count_max 500, the 502nd write finds the count at 501
        /// and rotates first, so each file gets 501 lines before the next rotation.
        /// </summary>
        private static int log_count = 0;

        // ログファイル最少書き込み単位
        public static int log_count_max = 500;

        // ログ出力レベル
        public static int log_level = 2;

        // ログ出力レベル最大値
        public static int log_level_max = 5;

        // ログファイル名
        public static string log_file_name = "err.log";

        /// <summary>
        /// log_start takes kind as an int and compares it with these casts. Any other value opens
        /// the file but writes no header line.
        /// </summary>
        public enum log_start_kind
        {
            start,  // ログ収集開始
            change, // ログファイル名変更
        }

        // ログファイル出力
        public static bool log_output_flg = false;
        // 参照時テキストエディタでの動作（ログ出力ファイル名変更時、閉じて開く。）
        public static bool log_change_flg = false;

        //-------------------------------ACCESS   SEMA-------
        private static System.Threading.Mutex mut = new System.Threading.Mutex();
        //----------------------------------------------------

        //=====================================================================
        // ログファイルをはじめから記録し直す。(ログ開始）
        //
        // ① kind          ：（入力）ログ開始種類
        //                　　　→　0:ログファイル新規開始（通常の読み込み時と終了時）
        //                　　　→  1:ログファイル名変更
        // ② new_file_name ：（入力）新規ファイル名…変更時対応用にできるようだが…
        // ③戻り値         ：（出力）処理の正否          
        //
        //=====================================================================
        public static bool log_start(int kind, string new_file_name)
        {
            // Steps run in order: for change, close any open writer; then take the new name; then,
            // only if log_output_flg is on, back up the old file, open a fresh writer and write a
            // level 1 header. With log_output_flg off it only records the name and returns false.
            // It returns true only when the writer opened.
            bool ret = false;
            string old_file_name = common_log.log_file_name;


            // Closing before the name changes sends log_end's closing line into the old file,
            // under its old name.
            if (((int)common_log.log_start_kind.change == kind) && (null != log_writer))
            {
                log_end();
            }

            // A null or empty name keeps the current log_file_name, so log_start(0, "") reopens
            // the same file.
            if (new_file_name != null && new_file_name != string.Empty)
            {
                common_log.log_file_name = new_file_name;
            }

            if (common_log.log_output_flg)
            {
                // 初期表示時に前回ログファイルが存在する場合、ログファイルを破棄する。
                log_file_backup();

                try
                {
                    // GetFullPath resolves a relative name against the process's current directory
                    // at the time of this call.
                    string fullname = System.IO.Path.GetFullPath(common_log.log_file_name);
					// With append set to false, the file always starts empty. The earlier contents
					// survive only as the old copy made by log_file_backup.
					log_writer = new StreamWriter(fullname, false, 
					                              log_encode ?? System.Text.Encoding.Default);
					// The header is written at level 1, so it appears whenever log_level is 1 or
					// more. It also adds to log_count.
					if((int)common_log.log_start_kind.start == kind)
                    {
						log_output(1, "--ログ収集開始(" + System.DateTime.Now + ")--");
					}
                    else if((int)common_log.log_start_kind.change == kind)
                    {
						log_output(1, System.DateTime.Now + "--ログファイル名変更(" 
						                 + old_file_name + "→" + new_file_name 
						                 + ")--");
					}
					ret = true;
				}
				catch
				{
					// If the writer could not be created, log_writer stays null after the backup,
					// and log_output writes nothing until a later log_start succeeds.
					MessageBox.Show("ログファイルの生成に失敗しました。" +
							        "設定を確認してください。", 
							        "ログファイル生成エラー", 
									MessageBoxButtons.OK);
				}
			}
            return ret;
        }


        //=====================================================================
        // ログファイルをクローズする。(ログ終了）
        //
        // ①戻り値         ：（出力）処理の正否          
        //
        //=====================================================================
        public static bool log_end()
        {
            bool ret = false;

			// A call with no open writer does nothing, so closing twice is harmless.
			if(null != log_writer)
            {
                // The closing line goes through log_output, so it is written only if logging is on
                // and log_level is at least 1.
                log_output(1, "--ログ収集終了(" + System.DateTime.Now + ")--");
                try
                {
                    log_writer.Close();
                }
                catch
                {
                    MessageBox.Show("ログファイルのクローズに失敗しました。", "ログファイルクローズエラー", MessageBoxButtons.OK);
                }
                // Cleared even when Close threw, so the next log_start or log_output sees no
                // writer.
                log_writer = null;
            }
            return ret;
        }


        //=====================================================================
        // ログファイルのバックアップ処理（クローズ①、ファイル名バックアップ②）
        //
        // ①戻り値         ：（出力）処理の正否          
        //
        //=====================================================================
        public static bool log_file_backup()
        {
            // Closes any open writer through log_end, then hands an existing log file to
            // old_log_keep. It returns true when that step threw nothing, and also when no file
            // exists.
            bool ret = false;
          
            if (log_writer != null)
            {
                try
                {
                    log_end();
                }
                catch
                {
                    MessageBox.Show("ログファイルのクローズに失敗しました。", "ログファイルクローズエラー", MessageBoxButtons.OK);
                }
            }

            try
            {
                string fullname = System.IO.Path.GetFullPath(common_log.log_file_name);
                if (File.Exists(fullname)) 
                {
                    // The old file is kept under the name log_start's Backup_Param chooses, or
                    // deleted when it is not to be kept (old_log_keep in common_log.cs).
                    old_log_keep(fullname);
                }
                ret = true;
            }
            catch
            {
                MessageBox.Show("ログファイルの置き換えに失敗しました。", "ログファイル置き換えエラー", MessageBoxButtons.OK);
            }
            return ret;
        }

        //=====================================================================
        // ログファイルにログを書き込む
        //
        // ① str　        ：（入力）書き込む文字列          
        // ②　 戻り機　   ：（出力）書き込みの正否         
        //
        //=====================================================================
        public static bool log_output(int level, string str)
        {
            // All the work below runs while holding mut, which the finally block releases on every
            // exit, including the early return false.
            bool ret = false;
            mut.WaitOne();
            try
            {
                // Lower numbers are more important. Level 1 lines pass at any log_level of 1 or
                // more, while with the default log_level 2 a level 3 call returns false without
                // writing.
                if (common_log.log_output_flg && level <= common_log.log_level
                    && null != log_writer)
                {
                    // Rotation check before the write. Once the count exceeds log_count_max, the
                    // current file is closed and kept as its old copy, and a new empty file of the
                    // same name takes this line.
                    if (log_count > common_log.log_count_max)
                    {
                        try
                        {
                            // Reset before the backup, so a failure below still starts the count
                            // again from zero.
                            log_count = 0;
                            // This closes the current writer and keeps err.log as its old file
                            // (or deletes it). The new writer is opened afterwards.
                            log_file_backup();
                            string fullname = System.IO.Path.GetFullPath(common_log.log_file_name);
                            // append false makes the rotated file start empty. It uses log_encode
                            // when set and the system default encoding otherwise.
                            log_writer = new StreamWriter(fullname, 
                                                          false, 
                                                          log_encode ?? System.Text.Encoding.Default);
                            ret = true;
                        }
                        catch
                        {
                            // With log_writer null, later calls skip the write until log_start
                            // opens a writer again.
                            log_writer = null;
                            MessageBox.Show("ログファイル切り替え時、" +
                                            "ファイルの生成に失敗しました。", 
					                        "ログエラー", MessageBoxButtons.OK);
                            return false;
                        }
                    }
                    else
                    {
                        ret = true;
                    }
                }

                if (ret)
                {
                    log_writer.WriteLine(str);
                    log_count++;

                    // Only levels 1 and 2 flush at once. Higher levels stay in the StreamWriter
                    // buffer until a later flush or Close.
                    if (2 >= level)
                    {
                        log_writer.Flush();
                    }
				}
			}
			finally
			{
				mut.ReleaseMutex();
			}
			return ret;
		}
	}

	public partial class common_form
	{
        //====================================================
        // ContextMenuStripのファイル履歴用プログレスバー
        //====================================================
        public class ProgressBar_info
        {
            /// <summary>
            /// file_count_main_proc fills these with min 0, max equal to the folder's entry count
            /// plus one, and the number of entries visited so far.
            /// </summary>
            public int minvalue;   // プログレスバーの最小値
            public int maxvalue;   // プログレスバーの最大値
            public int value;      // プログレスバーの値

            // コンストラクタ
            public ProgressBar_info(int minvalue, int maxvalue, int value)
            {
                this.minvalue = minvalue;
                this.maxvalue = maxvalue;
                this.value = value;
            }
        };
        //クロススレッドのためのデリゲート
        public delegate void SetProgressBar1Callback(ProgressBar_info prog_info);
	}

	public partial class common_file
	{


        //==================================================================
        //
        // ファイルとフォルダのトータル値の取得
        //
        //
        //
        //     sub_count_flg : サブディレクトリ検索有無
        //==================================================================
        public static int file_count_proc(List<string> path_list,
                                          bool sub_count_flg)
        {
            // Every overload ends in file_count_main_proc with fast_flg true. Null worker and
            // event arguments mean cancellation is never checked.
            return file_count_proc(path_list, sub_count_flg, null);
        }


        public static int file_count_proc(List<string> path_list,
                                          bool sub_count_flg,
                                          SetProgressBar1Callback callback)
        {
            return file_count_proc(null, null, path_list,
                                   sub_count_flg, callback);
        }


        public static int file_count_proc(BackgroundWorker bgWorker,
                                          DoWorkEventArgs e,
                                          List<string> path_list, 
                                          bool sub_count_flg,
                                          SetProgressBar1Callback callback)
        {
            // Sums the result for each path, where a path that is a file counts 1. A cancelled
            // path returns 0, but the loop still goes on to the remaining paths.
            int count = 0;

            foreach (string path in path_list)
            {
                count += file_count_proc(bgWorker, e, path, sub_count_flg, callback);
            }
            return count;
        }




        //=======================================================
        //
        // 　ファイルとフォルダのトータル値の取得
        //
        //=======================================================
        public static int file_count_proc(string path, 
                                           bool sub_count_flg)
        {
            return file_count_main_proc(null, null, path, sub_count_flg, null, true);
        }

        public static int file_count_proc(string path, 
                                           bool sub_count_flg,
                                           SetProgressBar1Callback callback)
        {
            return file_count_main_proc(null, null, path, sub_count_flg, callback, true);
        }

        //-------------------------------------------------------
        //
        //  ファイルとフォルダのトータル値の取得
		//
		// ① path          :（入力）対象パス 
		// ② sub_count_flg :（入力）「false：ディレクトリ直下のみ」
        //                          「true ：サブディレクトリを含む」
		// ② fast_flg      :（入力）「false：可能な限り正確に」
        //                          「true ：可能な限り早く…」
		//-------------------------------------------------------

        public static int file_count_proc(BackgroundWorker bgWorker,
                                          DoWorkEventArgs e,
                                          string path, 
                                          bool sub_count_flg,
                                          SetProgressBar1Callback callback)        
        {
            return file_count_main_proc(bgWorker, e, path, sub_count_flg, callback, true);
        }

        private static int file_count_main_proc(BackgroundWorker bgWorker,
                                                DoWorkEventArgs e,
                                                string path, 
                                                bool sub_count_flg,
                                                SetProgressBar1Callback callback,
                                                bool fast_flg)
        {
            // Counts the files and folders directly in path. With sub_count_flg it adds each
            // subfolder's own count recursively. The folder passed in is not counted by its own
            // call, only by its parent's listing. For example, folder A holding f1 and subfolder
            // B, with B holding f2 and f3, gives 2 + 2 = 4. At the top level a missing or
            // unreadable folder throws to the caller.
            int count = 0;
            int max_count = 0;
            int now_count = 0;

            // ファイルなら常に１件をカウント値とする（sub_count_flgは関係ない）
            if (File.Exists(path))
            {
                // A file path counts as one whatever sub_count_flg says.
                return 1;
            }
            else
            {
                string[] file_array = Directory.GetFileSystemEntries(path, common.wild_card);

                // トータル値をcountにまとめる。
                count = file_array.Length;
               
                // プログレスバーの最大値はフォルダ自身をプラスする。
                max_count = count + 1;

                // Without sub_count_flg, no progress is reported and cancellation is not checked.
                if (sub_count_flg == true)
                {
                    foreach (string value in file_array)
                    {                        
                        // BackgroundWorkerのキャンセル判定
                        if (bgWorker != null && bgWorker.CancellationPending)
                        {
                            // e must be non-null whenever bgWorker is. The 0 returned drops this
                            // level's partial count, and each parent level returns 0 at its next
                            // entry as well.
                            e.Cancel = true;
                            return 0;
                        }

                        // Only the top call reports progress, one step per direct entry. With 4
                        // entries max_count is 5 and the values run 1 to 4.
                        if (fast_flg)
                        {
                            if (null != callback)
                            {
                                callback(new ProgressBar_info(0, max_count, ++now_count));
                            }
                        }

                        // フォルダの場合のみ自分自身を試行する。
                        if (Directory.Exists(value))
                        {
                            // Each level passes its own callback on, but with fast_flg false the
                            // nested levels never call it. A subfolder that cannot be read counts
                            // only as itself (the comparison reports it as an error).
                            try
                            {
                                count += file_count_main_proc(bgWorker, e, value, sub_count_flg, callback, false);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
            return count;
        }

        //=======================================================
        // 
        // ファイルの移動を行う。
        //
        // ① src_file    ：ファイル移動元部品パス
        // ② dest_file   ：ファイル移動先部品パス
        // ③ 戻り数      ：処理の正否
        //
        //    wait_flgが立っている間は、既存ファイルの処理を待つ。
        //
        //=======================================================
        public static bool file_rename(String src_file, String dest_file)
        {
            // Replaces dest_file without a backup, and wait_flg false means it never waits.
            bool wait_flg = false;

            return file_rename(src_file, dest_file, false, ref wait_flg);
        }

        public static bool file_rename(string src_file, 
                                         string dest_file, 
                                         bool backup_flg,
                                         ref bool wait_flg)
        {
            // Moves src_file to dest_file after clearing the target. With backup_flg the existing
            // target becomes dest_file + "_old", and an older _old copy is deleted first;
            // otherwise the target is deleted. Each failure shows a dialog, returns false and
            // leaves src_file where it was.
            String mess = string.Empty;
            string backup_file = string.Empty;

            // 置き換える際に、既存ファイルが存在する場合、旧ファイルを移動する。
            if (File.Exists(dest_file))
            {
                if (backup_flg)
                {
                    // リネーム先ファイルにバックアップ処理を施す
                    // リネーム先に_old付きを削除しておく。
                    backup_file = dest_file + common.backup_extension;
                    try
                    {
                        if (File.Exists(backup_file))
                        {
                            File.Delete(backup_file);
                        }
                        // wait_flg is passed by ref and only read here, so the loop ends only when
                        // some other code clears the caller's variable. It polls every 100 ms and
                        // blocks the calling thread until then.
                        while (wait_flg)
                        {
                            System.Threading.Thread.Sleep(100);
                        }
                        // For example, file_rename("a.tmp", "a.txt", true, ref w) with a.txt
                        // present leaves a.txt_old holding the previous file and a.txt holding the
                        // new one.
                        File.Move(dest_file, backup_file);
                    }
                    catch
                    {
                        mess = "バックアップファイルリネーム時にエラーが発生しました。" +
                               "\n「" + dest_file + "」→「" + backup_file + "」";
                        MessageBox.Show(mess, "ファイルアクセスエラー", MessageBoxButtons.OK);
                        return false;
                    }
                }
                else
                {
                    while (wait_flg)
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                    try
                    {
                        File.Delete(dest_file);
                    }
                    catch
                    {
                        mess = "ファイル削除時にエラーが発生しました。\n「" + dest_file + "」";
                        MessageBox.Show(mess, "ファイルアクセスエラー", MessageBoxButtons.OK);
                        return false;
                    }
                }
            }

            // ファイルをリネーム（テンポラリからリネーム先へ）
            try
            {
                File.Move(src_file, dest_file);
            }
            catch
            {
                mess = "ファイルリネーム時にエラーが発生しました。" +
                       "\n「" + src_file + "」→「" + dest_file + "」";
                MessageBox.Show(mess, "ファイルアクセスエラー", MessageBoxButtons.OK);
                return false;
            }
            return true;
        }

        //===============================================================
        //
        // ファイルのサイズを取得し、ファイルサイズを文字列で取得
        //
        // ①path  ：（入力）対象ファイル名
        // ②戻り値：（出力）サイズ（文字列）
        //
        //===============================================================
        public static string file_size_get(String path)
        {
            // Returns the byte count as plain digits, not the unit text of filesize_str. An empty
            // string covers a missing file, an access error and a zero-byte file alike, because a
            // missing file leaves size at 0 while file_info_get still returns true.
            DateTime time = DateTime.MinValue;
            long size = 0;

            string size_str = string.Empty;
            bool file_get_flg = file_info_get(path, ref size, ref time);

            if (file_get_flg && size > 0)
            {
                size_str = size.ToString();
            }
            return size_str;
        }

        //================================================================
        // ファイルのサイズと最終更新日付を取得
        //
        // ①path  ：（入力）対象ファイル名
        // ②size  ：（出力）サイズ
        // ③time  ：（出力）最終更新日付
        // ④戻り値：（出力）処理の正否
        //================================================================
        public static bool file_info_get(String path, 
                                           ref long size, 
                                           ref DateTime time)
        {
           // Also returns true when the path does not exist, leaving size and time as the caller
           // set them. Only exceptions from FileInfo give false, after a dialog.
           try
           {
               if (File.Exists(path))
               {
                   FileInfo info = new FileInfo(path);

                   size = info.Length;
                   time = info.LastWriteTime;
               }
            }
            catch
            {
                MessageBox.Show("「" + path + 
						"」へのアクセスに失敗しました。", 
						"ファイルアクセスエラー", MessageBoxButtons.OK);
                return false;
            }
            return true;
        }

        //================================================================
        // ファイル／ディレクトリのサイズと最終更新日付を取得
        //
        // ①path  ：（入力）対象名
        // ②size  ：（出力）サイズ
        // ③time  ：（出力）最終更新日付
        // ④戻り値：（出力）処理の正否
        //================================================================
        public static bool size_and_time_get(string path,
                                               ref string size,
                                               ref DateTime time,
                                               bool disp_flg)
        {
            // A file gets its byte count as text and a folder gets an empty size; time comes from
            // LastWriteTime in both cases. A path that is neither leaves both outputs untouched
            // and still returns true.
            try
            {
                if (File.Exists(path))
                {
                    FileInfo info = new FileInfo(path);

                    size = info.Length.ToString();
                    time = info.LastWriteTime;
                }
                else if (Directory.Exists(path))
                {
                    DirectoryInfo info = new DirectoryInfo(path);

                    time = info.LastWriteTime;
                    size = String.Empty;
                }
            }
            catch
            {
                if (disp_flg)
                {
                    MessageBox.Show("「" + path + 
						"」にアクセスできませんでした。", 
						"ファイルアクセスエラー", MessageBoxButtons.OK);
                }
                // The failure is logged at level 1 whether or not the dialog is shown.
                common_log.log_output(1, 
					System.DateTime.Now + "：エラー：「" 
					+ path + "」にアクセスできませんでした。");
                return false;
            }
            return true;
        }


        //========================================================
        // Tracking処理
        //========================================================
        public static List<string> file_Tracking_proc(string path)
        {
            // Looks for the same path under every other logical drive by swapping the root and
            // keeping the rest. For example, D:\work\a.txt with drives C:, D: and E: checks
            // C:\work\a.txt and E:\work\a.txt, and returns those that exist as a file or a folder.
            // A: and B: are skipped.
            string track_path = string.Empty;
            List<string> track_file = new List<string>();

            string path_root = Path.GetPathRoot(path);

            // ディレクトリ配下のドライブ情報を取得
            string[] drives = System.IO.Directory.GetLogicalDrives();

            foreach (string drive in drives)
            {
                // AとBは使用していない前提で…
                if ((drive.Equals(@"A:\")) || (drive.Equals(@"B:\")))
                {
                    continue;
                }

                // String.Equals is ordinal and case-sensitive, so a root written as "c:\" differs
                // from "C:\" and that drive is checked as well.
                if (!drive.Equals(path_root))
                {
                    // For a relative path GetPathRoot returns an empty string, so the drive is put
                    // in front of the whole path, as in C:\ plus x\y.
                    track_path = drive + path.Substring(path_root.Length);

                    // ディレクトリかファイルの存在チェック
                    if (System.IO.Directory.Exists(track_path) ||
                        System.IO.File.Exists(track_path))
                    {
                        track_file.Add(track_path);
                    }
                }
            }

            return track_file;
        }

        //========================================================
        // 選択したファイルの実行処理
        //========================================================
        public static void execute_proc(List<string> exec_path,
                                        int disp_kind,
                                        bool tracking_flg)
        {
            // Failures are gathered into three texts and shown together at the end. path_err and
            // file_err hold paths that do not exist, with the bucket chosen by disp_kind, and
            // error holds paths whose checks threw.
            string path_err = string.Empty;
            string file_err = string.Empty;
            string error = string.Empty;


            for (int i = 0; i < exec_path.Count; i++)
            {                
                string path = exec_path[i];

                // ファイル名の長さがゼロの場合は、飛ばす。
                if (string.Empty == path)
                {
                    // Empty entries are skipped without any report.
                    continue;
                }

                try
                {                   
                    if (Directory.Exists(path) || File.Exists(path))
                    {
                        // command_exec shows its own failure dialog and its result is ignored, so
                        // a failed start is not added to any bucket.
                        command_exec(path, string.Empty);
                    }
                    else
                    {
                        bool exec_end = false;
                        if (tracking_flg)
                        {
                            List<string> tracking_path = file_Tracking_proc(path);
                            if (tracking_path.Count == 1)
                            {
                                // With exactly one match elsewhere: below all_nomal it runs the
                                // match without asking; at all_nomal or above it asks, and No
                                // leaves the path reported as not found.
                                if (disp_kind < (int)common.msg_disp_kind.all_nomal ||
                                    DialogResult.Yes == MessageBox.Show("「" + path + "」はありませんが、「" +
                                                    tracking_path[0].Substring(0,1) + "」ドライブに同名ファイルがあります。" + 
                                                    "\nドライブ名が変更された可能性があります。\n「" + tracking_path[0] + 
                                                    "」を実行しますか？", "実行確認", 
                                                     MessageBoxButtons.YesNo))
                                {
                                    command_exec(tracking_path[0], string.Empty);
                                    exec_end = true;
                                }
                            }
                            else if (tracking_path.Count >= 2 && disp_kind >= (int)common.msg_disp_kind.all_nomal)
                            {
                                // 表示処理
                                string tracking_info = string.Empty;
                                // Several matches are never run. They are listed only at all_nomal
                                // or above, and the path is still reported as not found.
                                for (int j = 0; j < tracking_path.Count; j++)
                                {
                                    tracking_info += "\n・" + tracking_path[j];
                                }

                                MessageBox.Show("「" + path + "」はありませんが、複数のドライブに同名ファイルがあります。" +
                                                "\n個別に実行してください。\n\n【見つかったファイル】" + tracking_info, "実行エラー", MessageBoxButtons.OK);
                            }
                            tracking_path.Clear();
                        }
                        if (!exec_end)
                        {
                            // At all_ather the path goes to the bucket whose message says the text
                            // may not be a path, and every other level uses file_err.
                            if (disp_kind == (int)common.msg_disp_kind.all_ather)
                            {
                                path_err += path + "\n";
                            }
                            else
                            {
                                file_err += path + "\n";
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception during the checks or the tracking search puts the path here,
                    // and the loop goes on with the next one.
                    error += path + "\n";
                    continue;
                }
            }


            // At disp_kind 0 (non) nothing is summarised, while the tracking dialogs above still
            // follow their own level tests.
            if (disp_kind >= (int)common.msg_disp_kind.err_only)
            {
                string msg = string.Empty;
                if (string.Empty != path_err)
                {
                    msg += "以下はファイル内の文字列で、現在の環境では存在していないため実行はできません。" +
                        "パス表記でない可能性があります。\n【対象ファイル】\n" + path_err + "\n";
                }
                if (string.Empty != file_err)
                {
                    msg += "以下は現在の環境では存在していないため実行はできません。" +
                        "\n【対象ファイル】\n" + file_err + "\n";
                }
                if (string.Empty != error)
                {
                    msg += "以下はアクセスできませんでした。環境を確認してください。\n【対象ファイル】\n" + error + "\n";
                }

                if (string.Empty != msg)
                {
                    System.Windows.Forms.MessageBox.Show(msg, "実行エラー", MessageBoxButtons.OK);
                }
            }
        }
                

        //========================================================
        // 削除処理
        //========================================================
        public static bool delete_proc(string del_path, int disp_kind,
                                       bool recycler_flg,
                                       bool tracking_flg)
        {
            // Wraps a single path in a list so that all forms share one implementation.
            List<string> del_path_list = new List<string>();

            del_path_list.Add(del_path);
            return delete_proc(del_path_list, disp_kind, recycler_flg, tracking_flg);
        }

        public static bool delete_proc(List<string> del_path, int disp_kind,
                                       bool tracking_flg)
        {
            // This form never uses the recycle bin, so its deletions are permanent.
            return common_file.delete_proc(del_path, disp_kind, false, tracking_flg);
        }

        public static bool delete_proc(List<string> del_path, int disp_kind,
                                       bool recycler_flg,
                                       bool tracking_flg)
        {
            // Runs in phases. First each path is sorted into delete_file, or marked missing, with
            // a single match on another drive taking a missing path's place. Then missing paths
            // are reported, with a choice to stop, and the whole list is confirmed. Finally each
            // entry is deleted, with a further question for directories. It returns true if at
            // least one delete call completed without throwing.
            bool delete_check = false;
            string msg = string.Empty;
            string path_err = string.Empty;
            string file_err = string.Empty;
            string error = string.Empty;

            List<string> delete_file = new List<string>();
            string check_name;

            for (int i = 0; i < del_path.Count; i++)
            {
                check_name = del_path[i];
                if (!Directory.Exists(check_name) && !File.Exists(check_name))
                {
                    bool delete_tracking = false;
                    if (tracking_flg)
                    {
                        List<string> tracking_path = file_Tracking_proc(check_name);
                        if (tracking_path.Count == 1)
                        {
                            if (disp_kind < (int)common.msg_disp_kind.all_nomal ||
                                DialogResult.Yes == MessageBox.Show("「" + check_name + "」はありませんが、「" +
                                                tracking_path[0].Substring(0, 1) + "」ドライブに同名ファイルがあります。" +
                                                "\nドライブ名が変更された可能性があります。\n「" + tracking_path[0] +
                                                "」を削除しますか？", "実行確認",
                                                 MessageBoxButtons.YesNo))
                            {
                                delete_file.Add(tracking_path[0]);
                                delete_tracking = true;
                            }
                        }
                        else if (tracking_path.Count >= 2 && disp_kind >= (int)common.msg_disp_kind.all_nomal)
                        {
                            // 表示処理
                            string tracking_info = string.Empty;
                            for (int j = 0; j < tracking_path.Count; j++)
                            {
                                tracking_info += "\n・" + tracking_path[j];
                            }

                            MessageBox.Show("「" + check_name + "」はありませんが、複数のドライブに同名ファイルがあります。" +
                                            "\n個別に実行してください。\n\n【見つかったファイル】" + tracking_info, "削除エラー", MessageBoxButtons.OK);

                        }
                        tracking_path.Clear();
                    }

                    // A missing path with no replacement is recorded in path_err at all_ather or
                    // in file_err at all_nomal, and is dropped silently below all_nomal.
                    if (!delete_tracking)
                    {
                        if (disp_kind == (int)common.msg_disp_kind.all_ather)
                        {
                            path_err += check_name + "\n";
                        }
                        else if (disp_kind == (int)common.msg_disp_kind.all_nomal)
                        {
                            file_err += check_name + "\n";
                        }
                    }

                }
                else
                {
                    delete_file.Add(check_name);
                }
            }

            string check_string = string.Empty;
            if (disp_kind >= (int)common.msg_disp_kind.all_nomal)
            {
                if (string.Empty != path_err)
                {
                    check_string += "以下はファイル内の文字列で、現在の環境では存在していないため実行はできません。" +
                        "パス表記でない可能性があります。\n【対象ファイル】\n" + path_err + "\n";
                }
                if (string.Empty != file_err)
                {
                    check_string += "以下は現在の環境では存在していないため実行はできません。" +
                        "\n【対象ファイル】\n" + file_err + "\n";
                }
                if (string.Empty != error)
                {
                    check_string += "以下はアクセスできませんでした。環境を確認してください。\n【対象ファイル】\n" + error + "\n";
                }
            }

            // When missing paths were reported and something is left to delete, the user may stop
            // (No returns false); with nothing left, a dialog explains and false is returned.
            // Without a report, an empty list returns false quietly.
            if (string.Empty != check_string && disp_kind >= (int)common.msg_disp_kind.all_nomal)
            {
                if (0 < delete_file.Count)
                {
                    if (DialogResult.No == MessageBox.Show(check_string +
                                                           "削除処理を継続しますか？", "削除情報", MessageBoxButtons.YesNo))
                    {
                        return false;
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(check_string + "削除できるファイルはありません。", "削除エラー", MessageBoxButtons.OK);
                    return false;
                }
            }
            else if (delete_file.Count == 0)
            {
                return false;
            }

            msg = "以下のファイルを削除します。よろしいですか？\n【対象ファイル】\n";
            for (int i = 0; i < delete_file.Count; i++)
            {
                msg += delete_file[i] + "\n";
            }

            // The list is confirmed only at all_nomal or above, and lower levels go straight to
            // deletion.
            if (disp_kind < (int)common.msg_disp_kind.all_nomal ||
                 DialogResult.Yes == MessageBox.Show(msg, "ファイルの削除", MessageBoxButtons.YesNo))
            {
                for (int i = 0; i < delete_file.Count; i++)
                {
                    try
                    {
                        // File or directory is decided again at deletion time from the attributes.
                        FileAttributes attr = File.GetAttributes(delete_file[i]);

                        // ディレクトリであることを示します Directory = 0x10
                        if (FileAttributes.Directory == (attr & FileAttributes.Directory))
                        {
                            msg = "「";
                            msg += delete_file[i];
                            msg += "」はディレクトリですが、削除しますか？";

                            // The directory question is asked only at dir_del (2) or above. At
                            // disp_kind 1, files and directories are both deleted without any
                            // dialog.
                            if (disp_kind < (int)common.msg_disp_kind.dir_del ||
                                DialogResult.Yes == MessageBox.Show(msg, "ディレクトリの削除", MessageBoxButtons.YesNo))
                            {
                                if (recycler_flg)
                                {
                                    // The recycle-bin path uses
                                    // Microsoft.VisualBasic.FileIO.FileSystem with
                                    // UIOption.OnlyErrorDialogs, so the shell shows dialogs only
                                    // for errors.
                                    FileSystem.DeleteDirectory(delete_file[i], 
                                                   UIOption.OnlyErrorDialogs, 
                                                   RecycleOption.SendToRecycleBin);
                                    delete_check = true;
                                }
                                else if (common_file.DeleteDirectory(delete_file[i], disp_kind))
                                {
                                    delete_check = true;
                                }
                            }
                        }
                        // ディレクトリではなくファイルであることを示します
                        else
                        {
                            if (recycler_flg)
                            {
                                FileSystem.DeleteFile(delete_file[i], 
                                                      UIOption.OnlyErrorDialogs, 
                                                      RecycleOption.SendToRecycleBin);
                            }
                            else
                            {
                                File.Delete(delete_file[i]);
                            }
                            delete_check = true;
                        }
                    }
                    catch
                    {   
                        // A failure is not reported when an earlier entry plus a backslash appears
                        // in this path, because deleting that folder already removed this one. For
                        // example, with C:\a listed before C:\a\b.txt, GetAttributes on the file
                        // throws after C:\a is gone, and no error is recorded.
                        bool path_undelete = false;
                        for (int k2 = 0; k2 < i; k2++)
                        {
                            if (-1 != delete_file[i].IndexOf(delete_file[k2] + "\\"))
                            {
                                path_undelete = true;                                
                                break;
                            }
                        }
                        if (!path_undelete)
                        {
                            error += delete_file[i] + "\n";
                        }
                    }
                }
                // The summary of failed deletions shows at err_only or above.
                if (disp_kind >= (int)common.msg_disp_kind.err_only && string.Empty != error)
                {
                    MessageBox.Show("以下のファイルにアクセスできませんでした。\n【対象ファイル】\n" + error,"削除エラー", MessageBoxButtons.OK);
                }
            }
            delete_file.Clear();
            return delete_check;
        }


        //===========================================
        // ディレクトリを削除する（読み取り専用属性付きなど）
        //===========================================
        public static bool DeleteDirectory(string stDirPath, int disp_kind)
        {
            // DirectoryInfoオブジェクトの作成
            DirectoryInfo di = new DirectoryInfo(stDirPath);

            // 削除
            return (DeleteDirectory(di, disp_kind));
        }

        //===========================================
        // ディレクトリを削除する
        // （プロパティの読み取り専用属性付きディレクトリなど）
        //===========================================
        public static bool DeleteDirectory(DirectoryInfo hDirectoryInfo, int disp_kind)
        {
            // Removes a folder tree that may hold read-only items. It clears read-only on this
            // folder's files, recurses into each subfolder, clears read-only on the folder itself,
            // then deletes the whole tree, retrying once after 100 ms. Any exception shows a
            // dialog at err_only or above and returns false.
            try
            {
                foreach (FileInfo hFile in hDirectoryInfo.GetFiles())
                {
                    // Directory.Delete with recursion fails on read-only files. Setting Normal
                    // clears the flag but also drops other attributes such as Hidden.
                    if ((hFile.Attributes & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                        hFile.Attributes = System.IO.FileAttributes.Normal;
                }

                // The recursive result is ignored. A subfolder that fails shows its own dialog,
                // and this level's Delete(true) still tries the whole tree.
                foreach (DirectoryInfo hDir in hDirectoryInfo.GetDirectories())
                {
                    DeleteDirectory(hDir, disp_kind);
                }

                // Assigning Directory alone clears the read-only flag on the folder.
                if ((hDirectoryInfo.Attributes & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                    hDirectoryInfo.Attributes = System.IO.FileAttributes.Directory;

                try
                {
                    hDirectoryInfo.Delete(true);
                }
                catch
                {
                    // もう一度やってみる。
                    System.Threading.Thread.Sleep(100);
                    // A second failure is not caught here and goes to the outer catch.
                    hDirectoryInfo.Delete(true);
                }
            }
            catch
            {
                if(disp_kind >= (int)common.msg_disp_kind.err_only)
                {
                    MessageBox.Show("ディレクトリ削除エラー。「" + hDirectoryInfo.FullName + "」を処理中。", "エラー", MessageBoxButtons.OK);
                }
                return false;
            }
            return true;
        }

        //=====================================================================
        // ファイル名称変更
		//
		// ①src_path  ：（入力）変更元パス
		// ②dest_path ：（入力）変更先パス
		// ③disp_flg  ：（入力）メッセージ表示フラグ 
        //=====================================================================
        public static bool rename_proc(String src_path, String dest_path, bool disp_flg)
        {
            // Moves a file or a folder. A source that is neither returns false without a dialog.
            // Both File.Move and Directory.Move throw when dest_path already exists, which gives
            // false and, with disp_flg, a dialog.
            try
            {
                if (File.Exists(src_path))
                {
                    File.Move(src_path, dest_path);
                }
                else if (Directory.Exists(src_path))
                {
                    Directory.Move(src_path, dest_path);
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                if (disp_flg)
                {
                    MessageBox.Show("ファイル名の変更（" + src_path + " → " + dest_path
						+ "）に失敗しました。", "リネームエラー", MessageBoxButtons.OK);
                }
                return false;
            }
            return true;
        }

        //=====================================================================
        // 指定されたコマンドを実行する
		//
		// cmd   ：（入力）コマンド名 
		// param ：（入力）パラメータ
		// 戻り値：（出力）正否  	
        //=====================================================================
        public static bool command_exec(string cmd, string param)
        {
            // Starts a program or opens a path through Process.Start, with optional arguments. It
            // returns false, after a dialog, for an empty command or a failed start.
            bool comm_exec_call = true;
            int com_index;
            string file_name = cmd.Trim();
            string comm_param = param.Trim();
 
            if (file_name == string.Empty)
            {
                MessageBox.Show("コマンドが指定されていません。", 
			                    "コマンド実行エラー", 
			                    MessageBoxButtons.OK);
                return false;
            }

            // 指定したファイル名にスペースが含まれていた場合の処理（既存のファイル・フォルダ名は区切らない）
            // 移動後は半角スペースで区切られた残りの文字列
            if (!File.Exists(file_name) && !Directory.Exists(file_name) &&
                -1 != (com_index = file_name.IndexOf(" ")))
            {
                // Reached only when the trimmed text is not an existing file or folder and holds a
                // space. The part before the first space becomes the program and the rest goes in
                // front of param. For example, cmd "tool a.txt" with param "-x" runs "tool" with
                // "a.txt -x".
                string param_add = file_name.Substring(com_index + 1).Trim();   // スペース以降の文字列はパラメータ

                file_name = file_name.Substring(0, com_index);
                if (comm_param != string.Empty)
                {
                    comm_param = param_add + " " + comm_param;
                }
                else
                {
                    comm_param = param_add;
                }
            }

            // EXPLORER.EXE gets the quoted folder only when the original param was empty, the name
            // is an existing folder, and a sibling entry named like the folder plus ".*" exists,
            // such as D:\x\data beside D:\x\data.txt. Every other case goes straight to
            // Process.Start with the name and arguments.
            try
            {
                // 指定項目がディレクトリか？
                if (param == string.Empty &&
                    Directory.Exists(file_name) &&
                    Directory.GetFileSystemEntries(Path.GetDirectoryName(file_name),
                                Path.GetFileName(file_name) + ".*").Length > 0)
                {
                    System.Diagnostics.Process.Start("EXPLORER.EXE", "\"" + file_name + "\"");
                }
                else
                {
                    System.Diagnostics.Process.Start(file_name, comm_param);
                }
            }
            catch
            {
                // The message shows the program and arguments after the split above, which may
                // differ from what the caller passed.
                MessageBox.Show("コマンド" + file_name + " " + comm_param + "」の実行に失敗しました。", 
                                "コマンド実行エラー", 
                                MessageBoxButtons.OK);
                comm_exec_call = false;
            }
            return comm_exec_call;
        }
	}
}
