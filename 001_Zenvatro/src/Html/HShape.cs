namespace Zenvatro.Html
{
	/// <summary>
	/// 範囲の形状
	/// </summary>
	public enum HShape
	{
		/// <summary>領域全体を指定する</summary>
		Default=1,
		/// <summary>矩形領域を指定する</summary>
		Rect = 2,
		/// <summary>円形領域を指定する</summary>
		Circle = 3,
		/// <summary>多角形領域を指定する</summary>
		Poly = 4,
	}
}
