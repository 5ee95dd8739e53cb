namespace Zenvatro.Html
{
	/// <summary>
	/// ブロック型
	/// </summary>
	public enum BlockType : byte
	{
		/// <summary>始端タグ</summary>
		BeginTag,
		/// <summary>終端タグ</summary>
		EndTag,
		/// <summary>自己終了タグ</summary>
		SpecialTag,
		/// <summary>コメント</summary>
		Comment,
		/// <summary>記述されている文字列（データブロック）</summary>
		Text,
		/// <summary>CDataは何も制御をしないブロック</summary>
		CData,
	}
}
