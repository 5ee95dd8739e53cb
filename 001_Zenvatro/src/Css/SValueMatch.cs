namespace Zenvatro.Css
{
	/// <summary>
	/// 属性値判定子の種類
	/// </summary>
	public enum SValueMatch : byte
	{
		/// <summary>単純一致</summary>
		Is,
		/// <summary>指定の単語を値に含むかを判定する子</summary>
		Includes,
		/// <summary>DashMatch</summary>
		DashMatch,
		/// <summary>開始部分一致</summary>
		Begins,
		/// <summary>終端部分一致</summary>
		Ends,
		/// <summary>部分一致</summary>
		Contains,
	}
}
