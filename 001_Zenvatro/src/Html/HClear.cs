namespace Zenvatro.Html
{
	/// <summary>
	/// 取り除く際の処理
	/// </summary>
	public enum HClear
	{
		/// <summary>左右の空白を取り除く</summary>
		All = 1,
		/// <summary>左の空白を取り除く</summary>
		Left = 2,
		/// <summary>右の空白を取り除く</summary>
		Right = 3,
		/// <summary>空白を取り除かない</summary>
		None = 4,
	}
}
