namespace Zenvatro.Html
{
	/// <summary>
	/// 長さの単位
	/// </summary>
	public enum HMultiLengthType
	{
		/// <summary>ピクセル</summary>
		Pixels = 1,
		/// <summary>単純長さ一致比</summary>
		Ratio = 2,
		/// <summary>現在利用可能な長さ</summary>
		Relative = 3,
	}
}
