namespace Zenvatro.Html
{
	/// <summary>
	/// 表の罫線指定
	/// </summary>
	public enum HRules
	{
		/// <summary>罫線を表示しない</summary>
		None = 1,
		/// <summary>行境界部分に罫線を表示する</summary>
		Rows = 2,
		/// <summary>列境界部分に罫線を表示する</summary>
		Cols = 3,
		/// <summary>グループ境界部分に罫線を表示する</summary>
		Groups = 4,
		/// <summary>全ての罫線を表示する</summary>
		All = 5,
	}
}
