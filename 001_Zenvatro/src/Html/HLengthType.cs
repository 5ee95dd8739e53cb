namespace Zenvatro.Html
{
	/// <summary>
	/// 長さの表記単位
	/// </summary>
	public enum HLengthType
	{
		/// <summary>ピクセルを基準にする</summary>
		Pixels = 1,
		/// <summary>総数に対する１アイテム当たりの相対比率を基準にする</summary>
		Ratio = 2,
	}
}
