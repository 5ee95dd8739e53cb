namespace Zenvatro.Html
{
	/// <summary>
	/// リスト アイテムの型
	/// </summary>
	public enum HListType
	{
		/// <summary>●</summary>
		disc = 1,
		/// <summary>○</summary>
		circle = 2,
		/// <summary>□</summary>
		square = 3,
		/// <summary>１、２、３、４</summary>
		_1 = 4,
		/// <summary>A、B、C、D</summary>
		A = 5,
		/// <summary>a、b、c、d</summary>
		a = 6,
		/// <summary>I、II、III、IV</summary>
		I = 7,
		/// <summary>i、ii、iii、iv</summary>
		i = 8
	}
}
