namespace Zenvatro.Css
{
	/// <summary>
	/// 結合子の種類
	/// </summary>
	public enum SCombinator : byte
	{
		/// <summary>結合子なし</summary>
		None = 0,
		/// <summary>子孫結合子（半角空白1つ）</summary>
		Descendant,
		/// <summary>子結合子（>）</summary>
		Child,
		/// <summary>隣接兄弟結合子（+）</summary>
		Adjacent,
		/// <summary>兄弟結合子（~）</summary>
		Sibling,
	}
}
