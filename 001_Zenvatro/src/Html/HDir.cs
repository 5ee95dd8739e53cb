namespace Zenvatro.Html
{
	/// <summary>
	/// 文字の方向
	/// </summary>
	public enum HDir
	{
		/// <summary>文字の方向を左から右</summary>
		LtR = 1,
		/// <summary>文字の方向を右から左</summary>
		RtL = 2,
	}
}
