namespace Zenvatro.Html
{
	/// <summary>
	/// サーバーに送る方法
	/// </summary>
	public enum HMethod
	{
		/// <summary>アドレスに続けて送る</summary>
		Get = 1,
		/// <summary>別途データを送る</summary>
		Post = 2,
	}
}
