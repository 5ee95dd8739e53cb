using System;

namespace Zenvatro.Html
{
	/// <summary>
	/// リンクの種類
	/// </summary>
	public enum HLinkType
	{
		/// <summary>代替文書としてリンクする</summary>
		Alternate = 1,
		/// <summary>スタイルシートファイルにリンクする</summary>
		StyleSheet = 2,
		/// <summary>文書群の最初のページへリンクする</summary>
		Start = 3,
		/// <summary>文書群の次の文書へリンクする</summary>
		Next = 4,
		/// <summary>文書群の前の文書へリンクする</summary>
		Prev = 5,
		/// <summary>目次ページへのリンクを作る</summary>
		Contents = 6,
		/// <summary>索引ページへのリンクを立てる</summary>
		Index = 7,
		/// <summary>語彙集へのリンクを立てる</summary>
		Glossary = 8,
		/// <summary>著作権表示ページへのリンクを立てる</summary>
		Copyright = 9,
		/// <summary>ドキュメントの章へのリンクを立てる</summary>
		Chapter = 10,
		/// <summary>文書内の節へのリンクを立てる</summary>
		Section = 11,
		/// <summary>ドキュメント内の現在の章の下位節へのリンクを立てる</summary>
		Subsection = 12,
		/// <summary>付録へのリンクを立てる</summary>
		Appendix = 13,
		/// <summary>ヘルプ参照にリンクを立てる</summary>
		Help = 14,
		/// <summary>ブックマーク指定する</summary>
		Bookmark = 15
	}
}
