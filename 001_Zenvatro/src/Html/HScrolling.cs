namespace Zenvatro.Html
{
	/// <summary>
	/// <see cref="HElements.frame"/>要素のスクロールバーの表示可否
	/// </summary>
	public enum HScrolling
	{
		/// <summary>必要に応じてスクロールバーを表示する</summary>
		Auto = 1,
		/// <summary>スクロールバーを常に表示する</summary>
		Yes = 2,
		/// <summary>スクロールバーを常に非表示にする</summary>
		No = 3,
	}
}
