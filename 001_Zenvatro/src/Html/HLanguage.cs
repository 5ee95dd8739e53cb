namespace Zenvatro.Html
{
	/// <summary>
	/// 言語コードの2文字表記
	/// </summary>
	public enum HLanguage
	{
		/// <summary>英語</summary>
		en = 1,
		/// <summary>日本語</summary>
		ja = 2,
		/// <summary>フランス語</summary>
		fr = 3,
		/// <summary>ドイツ語</summary>
		de = 4,
		/// <summary>イタリア語</summary>
		it = 5,
		/// <summary>オランダ語</summary>
		nl = 6,
		/// <summary>ギリシャ語</summary>
		el = 7,
		/// <summary>スペイン語</summary>
		es = 8,
		/// <summary>ポルトガル語</summary>
		pt = 9,
		/// <summary>アラビア語</summary>
		ar = 10,
		/// <summary>ヘブライ語</summary>
		he = 11,
		/// <summary>ロシア語</summary>
		ru = 12,
		/// <summary>中国語</summary>
		zh = 13,
		/// <summary>ヒンディー語</summary>
		hi = 14,
		/// <summary>ウルドゥー語</summary>
		ur = 15,
		/// <summary>サンスクリット語</summary>
		sa = 16,
	}
}
