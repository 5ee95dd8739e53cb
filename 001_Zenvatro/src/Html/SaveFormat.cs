/*
 * Chooses how output is formatted on save: unchanged, uppercase element names, or XHTML.
 */
namespace Zenvatro.Html
{
	public enum SaveFormat
	{
		/// <summary>何も指定しない</summary>
		None = 0,
		/// <summary>■エレメント名のみ大文字にする</summary>
		ElementNameToUpper = 1,
		/// <summary>■XHTMLに変換する</summary>
		XhtmlFormat = 2,
	}
}
