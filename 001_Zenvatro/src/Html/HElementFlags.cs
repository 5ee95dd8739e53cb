using System;

namespace Zenvatro.Html
{
	/// <summary>
	/// 各エレメント固有の特徴
	/// </summary>
	[Flags]
	public enum HElementFlags
	{
		/// <summary>指定なし</summary>
		None = 0,
		/// <summary>headに関するタグ</summary>
		InHead = 1,
		/// <summary>bodyに関するタグ</summary>
		InBody = 2,
		/// <summary>インライン要素</summary>
		Inline = 4 | InBody,
		/// <summary>ブロック要素</summary>
		Block = 8 | InBody,
		/// <summary>インラインのブロック要素</summary>
		InlineBlock = 16 | Inline,
		/// <summary>終端タグが省略可能なタグ</summary>
		OptionalEnd = 32,
		/// <summary>空要素</summary>
		Empty = 64,
	}
}
