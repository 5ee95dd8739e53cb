using System;

namespace Zenvatro.Html
{
	/// <summary>
	/// 整列方法
	/// </summary>
	public enum HAlign
	{
		/// <summary>左寄せ</summary>
		Left = 1,
		/// <summary>右寄せ</summary>
		Right = 2,
		/// <summary>中央寄せ</summary>
		Center = 3,
		/// <summary>両端寄せ</summary>
		Justify = 4,
		/// <summary>指定文字位置を基準</summary>
		Char = 5,
		/// <summary>上寄せ</summary>
		Top = 6,
		/// <summary>下寄せ</summary>
		Bottom = 7,
		/// <summary>中上寄せ</summary>
		Middle = 8,
		/// <summary>文字列のベースラインで揃える</summary>
		BaseLine = 9,
	}
}
