/*
 * Provides a version and license dialog plus static helpers for trial-mode licensing and online
 * updates. The host calls init_proc first to fill the shared static state: root folder, tool name,
 * version, download credentials and trial limits. authentication_proc then looks for a license key
 * file under the root folder and, if there is no valid one, checks and updates trial records in
 * the current user's registry, returning bit flags. authentication_disp turns those flags into one
 * message and a run/no-run answer, and un_auth_exec_check counts each run. The form shows the
 * version, turns an entered key into a key file and fires the callback, and offers newer builds
 * from a downloaded version list, saving them into the root folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Microsoft;
using Microsoft.Win32;
using Microsoft.VisualBasic;

namespace JalneVio
{
		public partial class Form_Version : Form {
			/// <summary>
			/// Base for every download request; the tool name, a slash and a file name are
			/// appended, so it must end with a slash.
			/// </summary>
			private const string download_url = "https://tools.example/download/";
			private const string mail_url = "http://tools.example/contact/";
			/// <summary>
			/// Besides being shown as a link, this text is hashed into the key stored in license
			/// files, so changing it makes every existing key file fail the check.
			/// </summary>
			private const string home_url = "http://tools.example/";
			/// <summary>
			/// Hashed in licence_key_check_proc to produce the keys a user may enter, so changing
			/// it changes which keys are accepted.
			/// </summary>
			private const string tool_url = "http://tools.example/pc/pc_tool.html";

			/// <summary>
			/// Appended to the displayed version while auth_flg is false.
			/// </summary>
			public const string test_mode_str = "（試供品モード）";

			/// <summary>
			/// The per-tool key file is root_path plus tool_name plus this extension; the shared
			/// file below is tried only when that file is absent.
			/// </summary>
			private const string extension_key = ".key";
			private const string all_auth_file = "galrono.key";
			private const string all_tool = "galrono_all_tool";

			public static string tool_name = string.Empty;	// ツール名
			public static string file_Version = string.Empty;	// このソースのバージョン情報
			private static string download_usr = string.Empty;	// ダウンロードユーザー名
			private static string download_pass = string.Empty;	// ダウンロードパスワード
			private static string releace_date = string.Empty;	// このソースの保存日付

			private static int un_auth_exec_max = 100;		// 未使用検知（実行回数）
			private static int un_auth_days_max = 15;		// 未使用検知（経過日数）
			private static bool un_auth_count_flg = true;	// 未使用検知（回数）
			private static bool un_auth_date_flg = true;	// 未使用検知（日付）

			private static string root_path = string.Empty;		// ファイルパス

			/// <summary>
			/// Last result of authentication_proc, read by the parameterless authentication_disp.
			/// Until that runs it is -1, whose bits all test as set.
			/// </summary>
			public static int auth_kind = -1;	// 認証種類
			/// <summary>
			/// Tick count of the first trial run, compared with the shared registry record. The
			/// host can read it with get_check_time, keep it, and pass it back through init_proc on
			/// later starts.
			/// </summary>
			private static string check_time = string.Empty;		// 日付保存領域

			/// <summary>
			/// Set by a matching key file or by a successful key entry; while true, every trial
			/// check is skipped.
			/// </summary>
			public static bool auth_flg = false;
			
			/// <summary>
			/// Trial run count, loaded from the per-version registry key by authentication_proc and
			/// incremented by un_auth_exec_check.
			/// </summary>
			public static int un_auth_exec_count = 0;		// 未使用検知（現在実行回数）

			/// <summary>
			/// First trial run time as DateTime.ToString text, later read back with DateTime.Parse,
			/// so both steps use the current culture's format.
			/// </summary>
			private static string un_auth_date = string.Empty;	// 未使用検知（最終実行時間）

			/// <summary>
			/// False until the first un_auth_exec_check of the process, which is always counted and
			/// allowed. authentication_proc also sets it when a limit is far exceeded.
			/// </summary>
			private static bool un_auth_exec_flg = false;

			/// <summary>
			/// 初期設定を行います
			/// </summary>
			/// <param name="r_path">ルートパス。ファイルを保存するフォルダ名</param>
			/// <param name="toolname">ツール名。それぞれのツール毎に付けてください</param>
			/// <param name="version">バージョン文字。メジャーバージョン．マイナーバージョンとなります。例）4.08</param>
			/// <param name="user_name">ダウンロードURLのユーザー名</param>
			/// <param name="password">ダウンロードURLのパスワード</param>
			/// <param name="releace">リリース日</param>
			/// <param name="exec_max">未使用検知に使用する数（未使用検知回数（全体））</param>
			/// <param name="exec_day">未使用検知に使用する数（未使用検知日数（全体））</param>
			/// <param name="count_check">回数をチェックするか</param>
			/// <param name="date_check">日付をチェックするか</param>
			/// <param name="check_time">日付チェック初期値文字列</param>
			public static void init_proc(string r_path, string toolname, string version, string user_name, string password, string releace, int exec_max, int exec_day, bool count_check, bool date_check, string check_time) {

				// Every value here is read by authentication_proc and by the form constructor, so
				// this must run before either of them.
				root_path = r_path;
				tool_name = toolname;
				file_Version = version;
				download_usr = user_name;
				download_pass = password;
				releace_date = releace;
				un_auth_exec_max = exec_max;
				un_auth_days_max = exec_day;
				un_auth_count_flg = count_check;
				un_auth_date_flg = date_check;

				// The parameter hides the static field of the same name, hence the class-qualified
				// assignment.
				Form_Version.check_time = check_time;
			}

			/// <summary>
			/// 日付チェック初期値文字列取得
			/// </summary>
			/// <returns></returns>
			public static string get_check_time() {
				return check_time;
			}

			/// <summary>
			/// Fields are written and read by hand with BinaryWriter/BinaryReader in the order
			/// kind, tool_name, date, size, key; the writer and both readers must keep that order.
			/// </summary>
			[Serializable]
			public class auth_data
			{
				public int kind;
				public string tool_name;
				public string date;
				public int size;
				public byte[] key;
			}

			public delegate void auth_ack_Callback();
			/// <summary>
			/// Invoked after a key is accepted and written, so the host can unlock its features
			/// without restarting.
			/// </summary>
			private auth_ack_Callback auth_ack;

			/// <summary>
			/// Stored in the kind field of a key file: only marks a per-tool file, all marks the
			/// shared file.
			/// </summary>
			private enum auth_file_kind : int {
				all = -1,
				only = 0,
			}

			/// <summary>
			/// Bit flags that are OR-ed together; the local constants in authentication_proc and
			/// authentication_disp use the same values.
			/// </summary>
			private enum auth_res : int {
				ok = 0,
				file_err = 1,
				read_err = 2,
				auth_err = 4,
				count_over = 8,
				period_over = 16,
				count_excess = 32,
				period_excess = 64,
				unfair = 128,
			}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="callback"></param>
			public Form_Version(auth_ack_Callback callback) {
				auth_ack = callback;
				InitializeComponent();

				if (auth_flg) {
					label93.Text = file_Version;
				}
				else {
					label93.Text = file_Version + test_mode_str;
				}
				label94.Text = releace_date;

				linkLabel92.Text = mail_url;
				linkLabel93.Text = home_url;
				linkLabel94.Text = tool_url;

				// Once licensed, the key box and register button are disabled and the button text
				// changes.
				if (auth_flg) {
					button1.Text = "認証済み";
					button1.Enabled = false;
					textBox1.Enabled = false;
				}

				if (null == downloadClient) {
					// One WebClient, carrying the credentials given to init_proc, serves both the
					// version list and file downloads.
					downloadClient = new System.Net.WebClient();
					downloadClient.Credentials = new System.Net.NetworkCredential(download_usr, download_pass);
				}
			}

		/// <summary>
		/// 未使用時の実行可否判定
		/// </summary>
		/// <returns></returns>
			public static bool un_auth_exec_check() {
				bool ret = true;
				// Licensed runs always return true. With a max of 100, a count of 99 is raised to
				// 100 and saved; the next call sees 100 <= 100 and refuses.
				if (!auth_flg) {
					if (un_auth_exec_flg) {
						if (un_auth_exec_max <= un_auth_exec_count) {
							MessageBox.Show("既定の実行回数に達しました。\n試供品をお試し頂きありがとうございました。\n今後は起動後1回のみ実行可能です。\n\n継続使用する場合、ライセンスを購入し、認証操作を行ってください。\n認証はバージョン画面から行えます。", "試供品", MessageBoxButtons.OK);
							ret = false;
						} else {
							un_auth_exec_count++;
							// The empty date keeps the stored first-run date; count_b of the
							// per-version key is written as 0.
							reg_set(tool_name, file_Version, string.Empty, un_auth_exec_count, 0);
						}
					} else {
						{
							un_auth_exec_count++;
							reg_set(tool_name, file_Version, string.Empty, un_auth_exec_count, 0);
						}
						un_auth_exec_flg = true;
					}
				}
				return ret;
			}

		/// <summary>
		/// レジストリ登録
		/// </summary>
		/// <param name="sub"></param>
		/// <param name="ver"></param>
		/// <param name="str"></param>
		/// <param name="count_a"></param>
		/// <param name="count_b"></param>
		/// <returns></returns>
			public static bool reg_set(string sub, string ver, string str, int count_a, int count_b) {

				// CreateSubKey opens the key or creates it, so the first call for a tool and
				// version makes the record.
				RegistryKey regkey = Registry.CurrentUser.CreateSubKey(@"Software\JALSAZO\"+sub+@"\"+ver);

				// An empty string skips the date value, which lets counter updates keep the date
				// written on the first run.
				if (str != string.Empty) {
					regkey.SetValue("date", str);
				}
				regkey.SetValue("count_a", count_a);
				regkey.SetValue("count_b", count_b);
				regkey.Close();

				return true;
			}

		/// <summary>
		/// レジストリ取得
		/// </summary>
		/// <param name="sub"></param>
		/// <param name="ver"></param>
		/// <param name="str"></param>
		/// <param name="count_a"></param>
		/// <param name="count_b"></param>
		/// <returns></returns>
			public static bool reg_get(string sub, string ver, ref string str, ref int count_a, ref int count_b) {
				// A missing key returns false and leaves the ref arguments as they were.
				RegistryKey regkey = Registry.CurrentUser.OpenSubKey(@"Software\JALSAZO\" + sub + @"\" + ver);
				if (null == regkey) {
					return false;
				}
				str = (string)regkey.GetValue("date");
				// If a value is absent, GetValue returns null and the int cast throws;
				// authentication_proc catches this and flags the result unfair.
				count_a = (int)regkey.GetValue("count_a");
				count_b = (int)regkey.GetValue("count_b");
				regkey.Close();

				return true;
			}

		/// <summary>
		/// レジストリ削除
		/// </summary>
		/// <param name="sub"></param>
		/// <param name="ver"></param>
		/// <returns></returns>
			public static bool reg_delete(string sub, string ver) {

				// Returns true when the parent key does not exist; DeleteSubKey still throws if
				// the named subkey is missing.
				RegistryKey regkey = Registry.CurrentUser.OpenSubKey(@"Software\JALSAZO", true);
				if (null == regkey) {
					return true;
				}
				regkey.DeleteSubKey(sub + @"\" + ver);
				regkey.Close();

				return true;
			}

		/// <summary>
		/// 認証チェック
		/// </summary>
		/// <returns></returns>
			public static int authentication_proc() {
				const int OK = 0x0000;
				const int FILE = 0x0001;
				const int READ = 0x0002;
				const int AUTH = 0x0004;
				const int COUNT = 0x0008;
				const int PERIOD = 0x0010;
				const int CNT_EX = 0x0020;
				const int PRD_EX = 0x0040;
				const int UNFRIR = 0x0080;

				// Starting with the AUTH bit keeps the result non-zero unless a key file fully
				// matches, in which case it is replaced by ok (0).
				var kind = AUTH;
				string auth_key = string.Empty;

				//変数宣言
				auth_data _auth_data;
				string licens_key = Path.Combine(root_path, tool_name + extension_key);
				string all_licens_key = Path.Combine(root_path, all_auth_file);

				if (File.Exists(licens_key)) {
					try {
						FileStream authFileStream = new FileStream(licens_key, FileMode.Open);
						BinaryReader reader = new BinaryReader(authFileStream);

						_auth_data = new auth_data();

						try {
							// A failed read here leaves key null, so the ASCII decode below throws
							// and the outer catch adds read_err.
							_auth_data.kind = reader.ReadInt32();
							_auth_data.tool_name = reader.ReadString();
							_auth_data.date = reader.ReadString();
							_auth_data.size = reader.ReadInt32();
							_auth_data.key = reader.ReadBytes(_auth_data.size);
						} catch {
							kind |= READ;
						}
						reader.Close();
						auth_key = System.Text.Encoding.ASCII.GetString(_auth_data.key);
						// The stored key must equal the MD5 hex of tool_name plus home_url, which
						// is exactly what licence_key_check_proc writes, whatever key the user
						// typed.
						if ((auth_file_kind.only == (auth_file_kind)_auth_data.kind) &&
							tool_name.Equals(_auth_data.tool_name) &&
							auth_key.Equals(auth_key_make(tool_name + home_url))
					    ) {
							kind = (int)auth_res.ok;
						}
						authFileStream.Close();
					} catch {
						kind |= (int)auth_res.read_err;
					}
				} else if (File.Exists(all_licens_key)) {
					try {
						FileStream authFileStream = new FileStream(all_licens_key, FileMode.Open);
						BinaryReader reader = new BinaryReader(authFileStream);

						_auth_data = new auth_data();

						try {
							_auth_data.kind = reader.ReadInt32();
							_auth_data.tool_name = reader.ReadString();
							_auth_data.date = reader.ReadString();
							_auth_data.size = reader.ReadInt32();
							_auth_data.key = reader.ReadBytes(_auth_data.size);
						} catch {
							kind |= READ;
						}
						reader.Close();
						auth_key = System.Text.Encoding.ASCII.GetString(_auth_data.key);
						// The shared file must hold kind all (-1), the all_tool name, and a key
						// hashed from home_url alone.
						if ((auth_file_kind.all == (auth_file_kind)_auth_data.kind) &&
							all_tool.Equals(_auth_data.tool_name) &&
							auth_key.Equals(auth_key_make(home_url))
						) {
							kind = (int)auth_res.ok;
						}
						authFileStream.Close();
					} catch {
						kind |= (int)auth_res.read_err;
					}
				} else {
					// 購入者ファイルなし
					kind |= AUTH;
				}

				// Trial path. The per-version key holds the first-run date text, the run count and
				// 0; the shared "common" key holds the first-run ticks and two overrun counters,
				// both -1 until a limit is first reached.
				if (kind != (int)auth_res.ok) {
					string str;
					string reg_date = string.Empty;
					int count_a=0,count_b=0;
					int reg_count_a=0, reg_count_b=0;

					try {
						// Takes 20 of the 32 hex characters, starting at index 10, so the shared
						// record name depends only on the download user and version, not on the
						// tool.
						str = auth_key_make(download_usr + file_Version).Substring(10, 20);

						// Existing per-version record: its date and run count go straight into the
						// static fields.
						if (reg_get(tool_name, file_Version, ref un_auth_date, ref un_auth_exec_count, ref reg_count_b)) {

							if (reg_get("common\\", str , ref reg_date, ref count_b, ref reg_count_a)) {
								// Here count_b holds the shared record's run-overrun counter.
								// Unfair when counting is on and an overrun is recorded while runs
								// are below the max (max 100, counter 3, runs 50), or when
								// overruns exceed the max, or when the shared ticks, formatted as
								// a date, differ from the per-version date text.
								if ((un_auth_count_flg && ( (count_b != -1) && ((un_auth_exec_count < un_auth_exec_max) || ( count_b > un_auth_exec_max )) )) || (!new DateTime(long.Parse(reg_date)).ToString().Equals(un_auth_date)) ) {
									kind |= UNFRIR;
								} else {
									// An empty check_time adopts the registry ticks; a value given
									// to init_proc must equal them.
									if (check_time == string.Empty) {
										check_time = reg_date;
									} else {
										if (!check_time.Equals(reg_date)) {
											kind |= UNFRIR;
										}
									}
								}
							} else {
								// レジストリにデータがなかった
								kind |= UNFRIR;
							}
						} else {
							// No per-version record, so this is the first trial run of this
							// version.
							DateTime dt = DateTime.Now;

							if (reg_get("common", str, ref reg_date, ref count_b, ref reg_count_a)) {
								// 別のツールにデータあり
								kind |= UNFRIR;
							} else {
								// 同じ人のデータもない場合は記録

								if (!check_time.Equals(reg_date)) {		// check_time に保存時間入ってない == 入力中の保存時間と一致しない
									// reg_date is still empty here, so only an empty check_time
									// passes; a saved check_time with no registry records is
									// flagged.
									kind |= UNFRIR;
								}
								// Both records get the same instant, as text and as ticks, so the
								// comparison at the top of this branch matches on the next start.
								reg_set(tool_name, file_Version, dt.ToString(), 0, 0);
								reg_set("common", str, dt.Ticks.ToString(), -1, -1);
								un_auth_date = dt.ToString();
								// Updated so the host can fetch and keep the new value through
								// get_check_time.
								check_time = dt.Ticks.ToString();
							}
						}

						// Limits are checked only when nothing has been flagged unfair.
						if ((kind & UNFRIR) == 0) {
							if (reg_get("common", str, ref reg_date, ref count_a, ref count_b)) {
								if (un_auth_count_flg) {
									// With a max of 100, runs 100–199 raise the overrun counter
									// and set COUNT; 200 or more set count_excess instead.
									if (un_auth_exec_count >= un_auth_exec_max) {
										reg_set("common", str, string.Empty, ++count_a, count_b);
										if (un_auth_count_flg) {
											if(un_auth_exec_count >= (un_auth_exec_max * 2)){
												kind |= (int)auth_res.count_excess;
												un_auth_exec_flg = true;		// 動作させない
											} else {
												kind |= COUNT;
											}
										}
									}
								}
								if (un_auth_date_flg) {
									// With 15 days, a first run more than 15 days ago sets PERIOD
									// and more than 30 days ago sets period_excess, each time
									// raising the period overrun counter.
									DateTime UpTime = DateTime.Parse(un_auth_date);
									if (UpTime.AddDays(un_auth_days_max) < DateTime.Now) {
										reg_set("common", str, string.Empty, count_a, ++count_b);
										if (un_auth_date_flg) {
											if (DateTime.Parse(un_auth_date).AddDays(un_auth_days_max * 2) < DateTime.Now) {
												kind |= (int)auth_res.period_excess;
												un_auth_exec_flg = true;		// 動作させない
											}else{
												kind |= PERIOD;
											}
										}
									}
								}
							} else {
								// The shared record was found earlier, so its absence now is also
								// treated as unfair.
								kind |= (int)auth_res.unfair;
							}
						}
					} catch {
						// Missing registry values, unparsable dates or tick counts, and file read
						// failures all end here as unfair.
						kind |= (int)auth_res.unfair;
					}
				} else {
					auth_flg = true;
				}
				// Kept for authentication_disp(); for example AUTH plus COUNT gives 12.
				auth_kind = kind;
				return kind;
			}

		/// <summary>
		/// 認証チェック結果表判定
		/// </summary>
		/// <returns></returns>
			public static bool authentication_disp() {
				return authentication_disp(auth_kind);
			}

		/// <summary>
		/// 認証チェック結果表判定（渡された情報）
		/// </summary>
		/// <param name="kind"></param>
		/// <returns></returns>
			public static bool authentication_disp(int kind) {
				const int OK = 0x0000;
				const int FILE = 0x0001;
				const int READ = 0x0002;
				const int AUTH = 0x0004;
				const int COUNT = 0x0008;
				const int PERIOD = 0x0010;
				const int CNT_EX = 0x0020;
				const int PRD_EX = 0x0040;
				const int UNFRIR = 0x0080;

				bool ret = true;
				// ok shows nothing and returns true.
				if ((auth_res.ok != (auth_res)kind)) {
					var str = "試供品として動作します。";

					// The enum has 9 members, so i runs 0–7 and tests the bits 1 through 128 once
					// each; messages are appended in bit order.
					int len = Enum.GetValues(typeof(auth_res)).Length;
					for (int i = 0; i < (len - 1); i++) {
						int no = 1 << i;

						int a = (kind & no);

						switch (a) {
							case FILE:
								str += "\n\n認証ファイルが正しくありません。\n再度バージョン画面からライセンスキーを入力してください。";
								break;
							case READ:
								str += "\n\n認証ファイルの読み込みに失敗しました。\nファイルを確認してください。\nまた、再度バージョン画面からライセンスキーを入力していただくことで、正規品としてご利用頂けます。";
								break;
							case AUTH:
								// The remaining-trial text appears only when no limit or unfair
								// bit is set; with a max of 100 and 40 runs it shows 60 remaining.
								if(( 0 == (kind & COUNT)) && ( 0 == (kind & PERIOD)) && ( 0 == (kind & CNT_EX)) && ( 0 == (kind & PRD_EX)) && ( 0 == (kind & UNFRIR))){
									str += "\n\nこのバージョンでは、全機能が解放されおりますが、";
									if (un_auth_count_flg) {
										str += "\n\t実行回数制限があります。（残り：" + (un_auth_exec_max - un_auth_exec_count) + "回）";
									}
									if (un_auth_date_flg) {
										str += "\n\t試用期限があります。（残り：" + (DateTime.Parse(un_auth_date).AddDays(un_auth_days_max) - DateTime.Now).Days + "日）";
									}
									str += "\n\nなお、不正使用の検知ロジックを盛り込んでおります。\n継続してご使用する場合、ライセンス認証をお願いいたします。";
								}
								break;
							case COUNT:
								str += "\n\n実行回数制限があり、すでに超過しております。\nご使用を継続する場合、ライセンス認証をお願いいたします。" +
									"\n（実行回数超過（1回のみ実行可））\n";
								break;
							case PERIOD:
								str += "\n\n試用期限があり、すでに超過しております。\nご使用を継続する場合、ライセンス認証をお願いいたします。";
								break;
							case CNT_EX:
								str += "\n\n実行回数が大幅に超過した為、これ以上実行できません。\nご使用を継続する場合、ライセンス認証をお願いいたします。";
								// Only CNT_EX, PRD_EX and UNFRIR make the method return false;
								// COUNT and PERIOD leave it true.
								ret = false;
								break;
							case PRD_EX:
								str += "\n\n試用期限が大幅に超過した為、これ以上実行できません。\nご使用を継続する場合、ライセンス認証をお願いいたします。";
								ret = false;
								break;
							case UNFRIR:
								str += "\n\n不正使用が確認されました。\n一週間以内に、ライセンス認証をお願いいたします。"+
									"\n\nライセンス認証いただけない場合、法的措置を取らせて頂くことがあります。\nご了承ください。";
								ret = false;
								break;
							default:
								break;
						}
					}
					str += "\n\nバージョン画面からライセンスキーを入力することで、正規品として動作します。\n\nライセンスキーの購入は、Vectorまたは当店ホームページから行えます。\nホームページ情報はバージョン画面に記載されております。";

					MessageBox.Show(str, "試供品", MessageBoxButtons.OK);
				}

				return ret;
			}

		/// <summary>
		/// バージョン画面で認証チェック
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
			private void licence_key_check_proc(string key) {
				// Accepts the MD5 hex of tool_name plus tool_url, or of tool_url alone, as an
				// exact, case-sensitive match against the lowercase hex.
				if (key.Equals(auth_key_make(tool_name + tool_url)) || key.Equals(auth_key_make(tool_url))) {
					//変数宣言
					string licens_key = Path.Combine(root_path, tool_name + extension_key);

					try {
						auth_data _auth_data = new auth_data();

						_auth_data.kind = (int)auth_file_kind.only;
						_auth_data.tool_name = tool_name;
						_auth_data.date = DateTime.Now.ToString();
						_auth_data.key = System.Text.Encoding.ASCII.GetBytes(auth_key_make(tool_name + home_url));
						_auth_data.size = _auth_data.key.Length;

						// FileMode.Create overwrites an existing key file.
						FileStream authFileStream = new FileStream(licens_key, FileMode.Create);
						BinaryWriter writer = new BinaryWriter(authFileStream);

						writer.Write(_auth_data.kind);
						writer.Write(_auth_data.tool_name);
						writer.Write(_auth_data.date);
						writer.Write(_auth_data.size);
						writer.Write(_auth_data.key);
						writer.Close();
						authFileStream.Close();
					} catch {
						MessageBox.Show("認証ファイルの書き込みに失敗しました。", "ライセンス認証");
						return;
					}
					// Set directly, so the process counts as licensed without another
					// authentication_proc call; the callback runs before the form closes.
					auth_flg = true;
					if (null != auth_ack) {
						auth_ack();
					}
					this.Close();
					MessageBox.Show("認証が完了しました。\n全機能が解放されます。", "ライセンス認証");
				} else {
					MessageBox.Show("認証が失敗しました。\nライセンスキーをご確認ください。", "ライセンス認証");
				}
			}

		/// <summary>
		/// ライセンスキーの元を生成
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
			public static string auth_key_make(string s) {
				// Returns 32 lowercase hex characters of the MD5 of the UTF-8 bytes; "x2" pads
				// each byte, so 0x0A becomes "0a".
				System.Text.Encoding enc = System.Text.Encoding.UTF8;

				byte[] bs = enc.GetBytes(s);

				System.Security.Cryptography.MD5CryptoServiceProvider md5 =
					new System.Security.Cryptography.MD5CryptoServiceProvider();

				byte[] bs2 = md5.ComputeHash(bs);

				md5.Clear();

				// バイト型配列を16進数の文字列に変換
				System.Text.StringBuilder result = new System.Text.StringBuilder();
				foreach (byte b in bs2) {
					result.Append(b.ToString("x2"));
				}
				return result.ToString();
			}

			/// <summary>
			/// Created in the constructor; DownloadString and DownloadFile block the UI thread
			/// until they finish.
			/// </summary>
			public System.Net.WebClient downloadClient;

		/// <summary>
		/// 最新バージョン取得ボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
			private void button91_Click(object sender, EventArgs e) {
				// The fetch is synchronous; the button is disabled only for its duration, and the
				// list it returns is discarded.
				button91.Enabled = false;
				List<Update_Data> data_list;
				string new_version;
				bool update;
				get_update_data(out new_version, out data_list, out update);
				textBox92.Text = new_version;
				if (null != data_list) {
					data_list.Clear();
					data_list = null;
				}
				button91.Enabled = true;
			}

			/// <summary>
			/// One entry of the server's version list; version is used for comparison and
			/// version_str for display.
			/// </summary>
			private class Update_Data {
				public float version = 0;
				public string version_str = string.Empty;
				public string file_name = string.Empty;
				public string info_str = string.Empty;
			}

		/// <summary>
		/// ダウンロードボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
			private void button92_Click(object sender, EventArgs e) {
				// When true, the final start-download confirmation is skipped unless the target
				// file already exists.
				bool ack = false;	// ダウンロード実行可否

				button92.Enabled = false;


				string s1 = string.Empty;
				Update_Data data = null;
				List<Update_Data> data_list = null;

				try {
					string new_version;
					bool update;

					// アップデート情報チェック
					if (!get_update_data(out new_version, out data_list, out update)) {
						// Also on this path the finally block re-enables the button.
						return;
					}

					textBox92.Text = new_version;

					if (!ack) {
						// With no newer version, the list holds only the highest version not above
						// the current one, offered as a re-download.
						if (!update) {
							if(DialogResult.No == MessageBox.Show("すでに最新のバージョンが使用されています。再度ダウンロードしますか？", "ダウンロード", MessageBoxButtons.YesNo)){
								button92.Enabled = true;
								return;
							}
							ack = true;
							data = data_list[0];
						} else if (data_list.Count == 1) {
							data = data_list[0];
							// Only a change in the integer part asks for extra confirmation: 4.08
							// to 5.01 asks, 4.08 to 4.10 goes to the final prompt.
							float now_version = get_version_float(file_Version);
							if ((int)data.version > (int)now_version) {
								string str = "大幅な改修を行っており、動作環境が変わっておりますので、ご使用の環境で動作しなくなる場合があります。\n説明文を読んでからダウンロードしてください。\n\n以下のファイルをダウンロードしますか？\n\n" +
								  "【バージョン】" + data.version_str + "\n" +
								  "【ファイル名】" + data.file_name + "\n" +
								  "【説明】\n" + data.info_str;
								DialogResult res = MessageBox.Show(str, "ダウンロード", MessageBoxButtons.OKCancel);

								if (DialogResult.OK == res) {
									ack = true;
								} else {
									return;
								}
							}
						} else {
							s1 = "アップデート可能な" + data_list.Count + "つのバージョンが存在します。" +
							  "\n大幅な改修を行っており、動作環境が変わっておりますので、ご使用の環境で動作しなくなる場合があります。" +
							  "\n説明文を読んで必要なバージョンをダウンロードしてください。" +
							  "\n\nなお、最新バージョンから表示されます。";
							MessageBox.Show(s1, "ダウンロード", MessageBoxButtons.OK);
							// Entries are offered from the last list index down: Yes picks one, No
							// moves on, anything else aborts; declining all leaves data null.
							for (int i = data_list.Count - 1; 0 <= i; i--) {
								Update_Data d = data_list[i];
								s1 = "以下のファイルをダウンロードしますか？\n\n" +
								  "【バージョン】" + d.version_str + "\n" +
								  "【ファイル名】" + d.file_name + "\n" +
								  "【説明】\n" + d.info_str;
								DialogResult res = MessageBox.Show(s1, "ダウンロード", MessageBoxButtons.YesNoCancel);

								if (DialogResult.Yes == res) {
									data = d;
									ack = true;
									break;
								} else if (DialogResult.No != res) {
									return;
								}
							}
						}
					}
					if (null == data) {
						return;
					}

					if (string.IsNullOrEmpty(data.file_name)) {
						s1 = data.version_str + "のファイル名が取得できませんでした。\n不具合の内容をKH Factoryへご連絡ください。";
						MessageBox.Show(s1, "ダウンロード", MessageBoxButtons.YesNoCancel);

						return;
					}

					string file_str;

					file_str = data.file_name;
					string filepath = Path.Combine(root_path, file_str);

					// Rejects server file names that resolve outside root_path, such as names
					// climbing with "..", before anything is written.
					if (!is_in_root_path(filepath)) {
						s1 = data.version_str + "のファイル名が正しくありません。\n不具合の内容をKH Factoryへご連絡ください。";
						MessageBox.Show(s1, "ダウンロード", MessageBoxButtons.OK);
						return;
					}

					if (File.Exists(filepath))  {
						s1 = "ダウンロードファイルと同名のファイルがあります。上書きしてよろしいですか？" +
										"\n（ダウンロードファイル「" + file_str + "」は実行ファイルと同じディレクトリに作成されます）";
						// An existing file always forces the overwrite question, even when ack was
						// set earlier.
						ack = false;
					} else {
						s1 = "ダウンロードを開始します。よろしいですか？" +
									"\n（ダウンロードファイル「" + file_str + "」は実行ファイルと同じディレクトリに作成されます。\nダウンロード完了のダイアログが出るまでプログラムは終了しないでください。）";
					}
					if (!ack) {
						if (DialogResult.Yes != MessageBox.Show(s1, "ダウンロード", MessageBoxButtons.YesNo)) {
							return;
						}
					}

					try {
						Uri uri = new Uri(download_url + tool_name + "/" + file_str);
						downloadClient.DownloadFile(uri, filepath);

						MessageBox.Show("ダウンロード完了", "ダウンロード", MessageBoxButtons.OK);
					} catch {
						MessageBox.Show("ダウンロード失敗に失敗しました。ネットワーク環境が整っていない、もしくは、ファイルの保存に失敗しました。" , "ダウンロード", MessageBoxButtons.OK);
					}
				} finally {
					button92.Enabled = true;
					if (null != data_list) {
						data_list.Clear();
						data_list = null;
					}
				}
			}

		/// <summary>
		/// アップデート情報取得
		/// </summary>
		/// <param name="disp_ver"></param>
		/// <param name="data_list"></param>
		/// <param name="update_flg"></param>
		/// <returns></returns>
			private bool get_update_data(out string disp_ver,out List<Update_Data> data_list, out bool update_flg) {
				// Reads a text list where lines containing "version:", "file:" or "info:" (any
				// case) fill the current entry; the first unmatched line is taken as a bare
				// version with the file name tool_name + "_NewVer.zip".
				bool ret = false;

				// アップデート情報取得
				string get_str = string.Empty;
				disp_ver = "未取得";
				data_list = null;
				update_flg = false;
				Uri uri;

				try {
					uri = new Uri(download_url + tool_name + "/" + tool_name + "_version.txt");
					get_str = downloadClient.DownloadString(uri);
				} catch {
					MessageBox.Show("バージョン情報の取得に失敗しました。ネットワーク環境が整っていない可能性があります。", "バージョン情報の取得", MessageBoxButtons.OK);
					return false;
				}

				data_list = new List<Update_Data>();
				Update_Data data = null;

				bool start = true;

				string work_str = get_str;

				while (!string.IsNullOrEmpty(work_str)) {
					int i;
					string get_line;
					// Splits on "\n" only; a trailing "\r" is removed later by the Trim in
					// get_data_param.
					if (-1 != (i = work_str.IndexOf("\n"))) {
						get_line = work_str.Substring(0, i);
						work_str = work_str.Substring(i + 1);
					} else {
						get_line = work_str;
						work_str = string.Empty;
					}
					if (get_line == string.Empty) {
						continue;
					} else if (-1 != (i = get_line.ToLower().IndexOf("version:"))) {
						string get_str2 = get_data_param(get_line);
						if (!string.IsNullOrEmpty(get_str2)) {
							float work_float;
							try {
								work_float = get_version_float(get_str2);
								if (null != data) {
									// A different version closes the current entry and reuses a
									// listed entry with that version or starts a new one;
									// repeating the same version keeps filling the current entry.
									if (data.version != work_float) {
										data_list.Add(data);
										data = null;

										foreach(Update_Data d in data_list){
											if(d.version == work_float){
												data = d;
												break;
											}
										}

										if(null == data){
											data = new Update_Data();
										}
									}
								} else {
									data = new Update_Data();
								}
								data.version = work_float;
								data.version_str = get_str2;
							} catch (Exception e) {
							MessageBox.Show("バージョン情報の解析に失敗：" + get_line + "\n" + e.Message);
							}
						} else {
							MessageBox.Show("バージョン情報の解析に失敗：" + get_line);
						}
					} else if (-1 != (i = get_line.ToLower().IndexOf("file:"))) {
						string get_str2 = get_data_param(get_line);
						if (null != data) {
							if (!string.IsNullOrEmpty(get_str2)) {
									data.file_name = get_str2;
							} else {
								MessageBox.Show("バージョン情報の解析に失敗：" + get_line);
							}
						} else {
							MessageBox.Show("バージョン情報の解析に失敗：" + get_line);
						}
					} else if (-1 != (i = get_line.ToLower().IndexOf("info:"))) {
						string get_str2 = get_data_param(get_line);
						if (null != data) {
							if (!string.IsNullOrEmpty(get_str2)) {
								data.info_str = get_str2;
							} else {
								MessageBox.Show("バージョン情報の解析に失敗：" + get_line);
							}
						} else {
							MessageBox.Show("バージョン情報の解析に失敗：" + get_line);
						}
					} else if (start) {
						start = false;
						string get_str2 = get_data_param(get_line);
						if (!string.IsNullOrEmpty(get_str2)) {
							if (null != data) {
								data_list.Add(data);
								data = null;
							}
							try {
								float work_float = get_version_float(get_str2);
								data = new Update_Data();
								data.version = work_float;
								data.version_str = get_str2;
								data.file_name = tool_name + "_NewVer.zip";
							} catch {
								MessageBox.Show("バージョン情報の解析に失敗：" + get_line);
							}
						} else {
							MessageBox.Show("バージョン情報の解析に失敗：" + get_line);
						}
					}
				}

				// The last entry has no following version line to close it, so it is added here.
				if (null != data) {
					data_list.Add(data);
					data = null;
				}

				// アップデート判定
				float ver, new_ver = 0;
				Update_Data dt_tmp = null;
				try{
					ver = get_version_float(file_Version);

					// Walking from the end lets Remove drop entries without shifting those still
					// to visit. With current 4.08 and entries 4.05, 4.10, 4.20, it keeps 4.10 and
					// 4.20, shows "4.20" and sets update_flg.
					for (int i = data_list.Count - 1; 0 <= i; i--) {
						Update_Data d = data_list[i];
						if (d.version > ver) {
							if (d.version > new_ver) {
								disp_ver = d.version_str;
								new_ver = d.version;
								update_flg = true;
							}
						} else {
							if (d.version > new_ver) {
								disp_ver = d.version_str;
								new_ver = d.version;
								dt_tmp = d;
							}
							data_list.Remove(d);
						}
					}
					if (data_list.Count == 0) {
						// With nothing newer, the highest older or equal entry stays as the only
						// item, so callers can still use data_list[0].
						data_list.Add(dt_tmp);	// 最新データを取得しておく
					}
					ret = true;
				} catch (Exception e) {
					string s = "バージョン情報の解析に失敗しました。\nKH Factoryまで不具合を連絡ください。\n" + e.Message;
					MessageBox.Show(s, "バージョン情報の解析エラー", MessageBoxButtons.OK);
					return ret;
				}
				return ret;
			}

			private static bool is_in_root_path(string path) {
				try {
					// GetFullPath on root_path plus "." normalises the folder, and the added
					// separator stops a sibling folder whose name starts with the root's name from
					// matching.
					string root = Path.GetFullPath(Path.Combine(root_path, "."));
					if (!root.EndsWith(Path.DirectorySeparatorChar.ToString())) {
						root += Path.DirectorySeparatorChar;
					}
					string full = Path.GetFullPath(path);
					// A path equal to the root itself fails the length test, and invalid paths
					// throw and return false.
					return full.StartsWith(root, StringComparison.OrdinalIgnoreCase) && full.Length > root.Length;
				} catch {
					return false;
				}
			}

			/// <summary>
			/// Returns the text after the first colon, trimmed, with tabs turned into line breaks;
			/// "info: a\tb" gives "a" and "b" on two lines, and a line without a colon is returned
			/// whole.
			/// </summary>
			private string get_data_param(string str) {
				string res = string.Empty;
				int i;
				if (-1 != (i = str.IndexOf(":"))) {
					res = str.Substring(i + 1);
				} else {
					res = str;
				}
				res = res.Trim().Replace("\t","\n");
				return res;
			}

			/// <summary>
			/// Parses from the first digit to the end with the current culture, so "Ver4.08" gives
			/// 4.08 and versions compare as decimals (4.08 &lt; 4.10); a trailing letter or no
			/// digit at all gives 0.
			/// </summary>
			private float get_version_float(string str) {
				float ret = 0;
				char[] digits = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
				try {
					ret = float.Parse(str.Substring(str.IndexOfAny(digits)));
				} catch {
				}
				return ret;
			}

		/// <summary>
		/// 閉じるボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
			private void button99_Click(object sender, EventArgs e) {
				this.Close();
			}

		/// <summary>
		/// mailURL
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
			private void linkLabel92_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e){
				// Process.Start with a URL passes it to the shell, which opens the default
				// handler.
				this.linkLabel92.LinkVisited = true;

				// システムの既定のブラウザで、指定された URL を開く
				System.Diagnostics.Process.Start(mail_url);
			}

		/// <summary>
		/// home_url
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
			private void linkLabel93_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e){

				this.linkLabel93.LinkVisited = true;

				// システムの既定のブラウザで、URL を開く
				System.Diagnostics.Process.Start(home_url);
			}

		/// <summary>
		/// tool_url
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
			private void linkLabel94_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e){

				this.linkLabel94.LinkVisited = true;

				// システムの既定のブラウザで、URL を開く
				System.Diagnostics.Process.Start(tool_url);
			}

			private void button1_Click(object sender, EventArgs e) {
				licence_key_check_proc(textBox1.Text);
			}

			/// <summary>
			/// Enter without Ctrl submits the key the same way as the register button.
			/// </summary>
			private void textBox1_KeyDown(object sender, KeyEventArgs e) {
				if ((Keys.Return == e.KeyCode) && !e.Control) {
					button1_Click(sender, e);
				}
			}

			private void Form_Version_FormClosing(object sender, FormClosingEventArgs e) {
				// On a Windows shutdown this ends the whole application, not just this dialog.
				if (e.CloseReason == CloseReason.WindowsShutDown) {
					Application.Exit();
				}
			}
		}
}
