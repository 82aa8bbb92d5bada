/*
 * Defines the text keys under which settings are matched, each setting key wrapped in dollar
 * signs. Keys come in two shapes: those ending in "=" leave the value to follow, and those that
 * already contain a fixed value such as TRUE or FALSE. The class has no state or methods.
 */
namespace FileCompBackup
{
	class ConfDefine {
		/// <summary>
		/// Settings are matched
		/// on these strings, so editing one leaves values saved under the old text unmatched.
		/// </summary>
		public const string CHECK_VER = "$CHECK_VER$=";
		public const string SOURCE_PATH = "$source_path$=";
		public const string DEST_PATH = "$dest_path$=";
		public const string OUTSIDE_FILE_NAME = "$outside_file$=";
		/// <summary>
		/// Keys like this one embed "=TRUE", so they match only the on state of their setting. No
		/// FALSE counterpart is defined for them here.
		/// </summary>
		public const string RADIO1_1_TRUE = "$radio1_1$=TRUE";
		public const string RADIO1_2_TRUE = "$radio1_2$=TRUE";
		public const string RADIO1_3_TRUE = "$radio1_3$=TRUE";
		public const string RADIO1_4_TRUE = "$radio1_4$=TRUE";
		public const string RADIO2_1_TRUE = "$radio2_1$=TRUE";
		public const string RADIO2_2_TRUE = "$radio2_2$=TRUE";
		public const string RADIO2_3_TRUE = "$radio2_3$=TRUE";
		public const string RADIO2_4_TRUE = "$radio2_4$=TRUE";
		public const string CHECK2_1_TRUE = "$check2_1$=TRUE";
		public const string CHECK2_2_TRUE = "$check2_2$=TRUE";
		public const string CHECK2_3_TRUE = "$check2_3$=TRUE";
		public const string CHECK2_4_TRUE = "$check2_4$=TRUE";
		/// <summary>
		/// This key ends in "=" with no value after it, so the setting's text comes right after the
		/// key.
		/// </summary>
		public const string SLEEP_EVASION_TIME = "$sleep_evasion_time$=";
		public const string CHECK2_5_TRUE = "$check2_5$=TRUE";
		/// <summary>
		/// Unlike most flags, these two carry FALSE, so they stand for the off state of their
		/// setting.
		/// </summary>
		public const string CHECK2_6_FALSE = "$check2_6$=FALSE";
		public const string CHECK2_7_FALSE = "$check2_7$=FALSE";
		public const string TEXT2_5_TEXT = "$text2_5$=";
		public const string CHECK2_8_TRUE = "$check2_8$=TURE";
		public const string TEXT2_6_TEXT = "$text2_6$=";
		public const string TEXT2_7_TEXT = "$text2_7$=";
		public const string TEXT2_8_TEXT = "$text2_8$=";
		public const string RADIO2_6_TRUE = "$radio2_6$=TRUE";
		public const string RADIO2_7_TRUE = "$radio2_7$=TRUE";
		public const string RADIO2_12_TRUE = "$radio2_12$=TRUE";
		public const string CHECK2_13_TRUE = "$check2_13$=TURE";
		public const string FAST_COPY_TRUE = "$FAST_COPY$=TRUE";
		public const string RADIO2_9_TRUE = "$radio2_9$=TRUE";
		public const string TEXT2_9_TEXT = "$text2_9$=";
		public const string RADIO2_11_TRUE = "$radio2_11$=TRUE";
		public const string CHECK2_12_TRUE = "$check2_12$=TRUE";
		public const string TEXT2_13_TEXT = "$text2_13$=";
		public const string RADIO2_14_TRUE = "$radio2_14$=TRUE";
		/// <summary>
		/// Like the other "=" keys, this one holds no value of its own, and whatever text follows
		/// it belongs to this setting.
		/// </summary>
		public const string LISTVIEW2_1 = "$listview2_1$=";
		public const string CHECK2_14_TRUE = "$check2_14$=TURE";
		public const string CHECK2_9_TRUE = "$check2_9$=TRUE";
		public const string CHECK2_10_TRUE = "$check2_10$=TRUE";
		public const string CHECK2_11_TRUE = "$check2_11$=TRUE";
		public const string INTERVAL_WATCH_TIME = "$interval_watch_time$=";
		public const string COMP_JUDGE_COUNT = "$comp_jadge_count$";
		public const string RADIO2_22_TRUE = "$radio2_22$=TRUE";
		public const string RADIO2_23_TRUE = "$radio2_23$=TRUE";

		/// <summary>
		/// This is the only constant that isn't wrapped in dollar signs. It is a single character
		/// and carries no "=".
		/// </summary>
		public const string SEP_STR = "?";
	}
}
