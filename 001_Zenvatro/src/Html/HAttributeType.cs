using System;

namespace Zenvatro.Html
{
	/// <summary>
	/// 属性値の型
	/// </summary>
	public enum HAttributeType
	{
		/// <summary>属性定義がなされていない属性</summary>
		Unknown = 0,
		/// <summary>省略形として記述可能な属性</summary>
		None,
		/// <summary>文字列</summary>
		Text,
		/// <summary>URI文字列</summary>
		Uri,
		/// <summary>空白文字で区切られたCSSクラス一覧</summary>
		ClassList,
		/// <summary>ドキュメント内のelement要素を一意に特定するための文字列</summary>
		IdName,
		/// <summary>ドキュメント内のelement要素のidを含む文字列</summary>
		IdRefs,
		/// <summary>カンマ区切りのインターネットメディアタイプ一覧</summary>
		MimeType,
		/// <summary>スクリプトデータ</summary>
		Script,
		/// <summary>十進数整数</summary>
		Number,
		/// <summary>カンマ区切りの十進数整数一覧</summary>
		Numbers,
		/// <summary>印刷可能な文字1文字</summary>
		Character,
		/// <summary>日付</summary>
		DateTime,
		/// <summary>#記号に続けて十六進数２桁掛ける三つ、または#に続けて１６／１２カラーの識別名文字列</summary>
		Color,
		/// <summary>ピクセルまたは文字数をあらわす十進数整数</summary>
		Length,
		/// <summary>複数の<see cref="Length"/>型フォーマットが混在する値</summary>
		MultiLength,
		/// <summary>複数の<see cref="Length"/>型フォーマットが混在する値の一覧</summary>
		MultiLengths,
		/// <summary>ISO-639-1に定義された文字列</summary>
		LanguageCodes,
		/// <summary><see cref="HElements.link"/>要素のrel及びrev属性のためのキーワードを定義したenum型</summary>
		LinkType,
		/// <summary><see cref="HElements.link"/>要素のmedia属性のためのメディアタイプを定義したenum型</summary>
		MediaDesc,
		/// <summary>align属性のためのキーワードを定義したenum型</summary>
		Align,
		/// <summary>clear属性のためのキーワードを定義したenum型</summary>
		Clear,
		/// <summary><see cref="HElements.table"/>要素のframe属性のためのキーワードを定義したenum型</summary>
		Frame,
		/// <summary><see cref="HElements.table"/>要素のrules属性のためのキーワードを定義したenum型</summary>
		Rules,
		/// <summary><see cref="HElements.frame"/>要素のscrolling属性のためのキーワードを定義したenum型</summary>
		Scrolling,
		/// <summary><see cref="HElements.th"/>要素のscope属性のためのキーワードを定義したenum型</summary>
		Scope,
		/// <summary>dir属性のためのキーワードを定義したenum型</summary>
		Dir,
		/// <summary><see cref="HElements.area"/>要素のshape属性のためのキーワードを定義したenum型</summary>
		Shape,
		/// <summary><see cref="HElements.li"/>要素のtype属性のためのキーワードを定義したenum型</summary>
		ListType,
		/// <summary><see cref="HElements.input"/>要素のtype属性のためのキーワードを定義したenum型</summary>
		InputType,
		/// <summary><see cref="HElements.form"/>要素のmethod属性のためのキーワードを定義したenum型</summary>
		Method,
		/// <summary><see cref="HElements.param"/>要素のvalueType属性のためのキーワードを定義したenum型</summary>
		ValueType,
		/// <summary><see cref="HElements.style"/>要素や<see cref="HElements.a"/>要素のstyle属性のための定義したスタイルシート構文を格納するオブジェクト</summary>
		StyleSheet,
	}
}
